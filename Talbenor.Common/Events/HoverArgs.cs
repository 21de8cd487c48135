/*
 * Event data holding the text shown for a hover, set through the property in the constructor and
 * changeable later.
 */
using System;

namespace Talbenor.Common.Events
{
    public class HoverArgs : EventArgs
    {
        private string ht;

        public HoverArgs(string HoverText)
        {
            this.HoverText = HoverText;
        }

        public string HoverText
        {
            get { return ht; }
            set { ht = value; }
        }
    }
}
