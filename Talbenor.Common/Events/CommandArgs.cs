/*
 * Event data carrying a command string, which the constructor sets and any handler can still
 * change.
 */
using System;

namespace Talbenor.Common.Events
{
    public class CommandArgs : EventArgs
    {
        private string _Command;
            
        public CommandArgs(string Command){
            this.Command = Command;
        }

        public string Command{
            get { return _Command; }
            set { _Command = value; }
        }
    }
}
