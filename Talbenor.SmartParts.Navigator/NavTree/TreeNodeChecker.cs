/*
 * Tree list operation that sets the CheckState of every node it visits to the one value given at
 * construction.
 */
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.Nodes;

using System.Windows.Forms;
using Talbenor.Constants;


namespace Talbenor.SmartParts.Navigator.NavTree
{
    public class TreeNodeChecker : TreeListOperation
    {
        private CheckState state;

        public TreeNodeChecker(CheckState State)
        {
            this.State = State;
        }

        public CheckState State
        {
            get { return state; }
            set { state = value; }
        }

        public override void Execute(TreeListNode node)
        {
            // Overwrites the node's current check state with the stored State.
            node.CheckState = State;
        }
    }
}
