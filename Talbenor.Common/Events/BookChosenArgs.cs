/*
 * Event data naming the document ID of a chosen book; the ID can still be changed after
 * construction.
 */
using System;

namespace Talbenor.Common.Events
{
    public class BookChosenArgs : EventArgs
    {
        private string _ID;

        public BookChosenArgs(string DocumentID)
        {
            ID = DocumentID;
        }

        public string ID {
            get { return _ID; }
            set { _ID = value; }
        }
    }
}
