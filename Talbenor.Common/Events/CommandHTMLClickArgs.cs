/*
 * Event data for a click on an HTML link: the constructor stores the URL, and the click type keeps
 * its enum default until something assigns CommandClickType.
 */
using System;
using Talbenor.Constants;

namespace Talbenor.Common.Events
{
    public class CommandHTMLClickArgs : EventArgs
    {
        private string url;
        private CommandClickType cmd;

        public CommandHTMLClickArgs(string URL)
        {
            url = URL;
        }

        public string URL
        {
            get
            {
                return url;
            }
            set
            {
                url = value;
            }
        }

        public CommandClickType CommandClickType
        {
            get
            {
                return cmd;
            }
            set
            {
                cmd = value;
            }
        }
    }
}
