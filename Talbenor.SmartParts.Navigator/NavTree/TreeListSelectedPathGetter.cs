using System.Collections.Generic;

using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.Nodes;

using Talbenor.Constants;
using System;


namespace Talbenor.SmartParts.Navigator.NavTree
{
    /// <summary>
    /// Tree operation that appends the IDs of checked nodes whose Type column equals the File enum
    /// name.
    /// </summary>
    public class TreeListSelectedPathGetter : TreeListOperation
    {    
        /// <summary>
        /// Type values are compared as strings, so the column must hold the enum name, for example
        /// "B_File".
        /// </summary>
        private string fileID = Enum.GetName(typeof(NodeType), NodeType.B_File);
        private  List<String> idsOfCheckedBooks;

        public List<String> IDsOfCheckedFiles
        {
            get { return idsOfCheckedBooks; }
            set { idsOfCheckedBooks = value; }
        }

        /// <summary>
        /// The caller owns the list; matches are appended without clearing, so duplicates can
        /// accumulate across runs.
        /// </summary>
        public TreeListSelectedPathGetter(List<String> idsOfCheckedBooks)
        {
            IDsOfCheckedFiles = idsOfCheckedBooks;
        }

        public override void Execute(TreeListNode node)
        {
            if (node.Checked == true)
            { 
                // A node with a null Type value throws here.
                if (node.GetValue("Type").ToString() == fileID)
                    IDsOfCheckedFiles.Add((String)node.GetValue("ID"));
            }
        }

        public override bool NeedsFullIteration
        {
            // the Execute(TreeListNode) method will be invoked for each node in the TreeList
            get { return true; }
        }
    }
}
