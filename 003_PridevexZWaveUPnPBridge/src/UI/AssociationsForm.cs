using System.Windows.Forms;
using Pridevex.Framework.UI.Controls;

namespace Pridevex.ZWave.UPnPBridge.UI
{
    /// <summary>
    /// Dockable "Associations" window: the node whose associations are read, its association
    /// groups with the nodes in the selected group, and the nodes that can be added to a group.
    /// </summary>
    public class AssociationsForm : Pridevex.ZWave.UPnPBridge.Classes.DockableView
    {
        public Label vcNodesLabel;
        public ListDataView vcNodesListView;
        public Label vcGroupsLabel;
        public ListDataView vcGroupsListView;
        public Label vcGroupNodesLabel;
        public ListBox vcGroupNodesListBox;
        public Label vcAssociativeDevicesLabel;
        public ListDataView vcAssociativeDevicesListView;
        public Button vcGetAssociationsButton;
        public Button vcCreateAssociationButton;
        public Button vcRemoveAssociationButton;
        public CheckBox vcAssignReturnRouteCheckBox;

        public AssociationsForm()
        {
            InitializeComponent();
        }

        private static void Place(Control control, int x, int y, int width, int height)
        {
            control.Location = new System.Drawing.Point(x, y);
            control.Size = new System.Drawing.Size(width, height);
        }

        private static void InitList(ListDataView list, string name)
        {
            list.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            list.View = View.Details;
            list.FullRowSelect = true;
            list.MultiSelect = false;
            list.HideSelection = false;
            list.Name = name;
        }

        private void InitializeComponent()
        {
            this.vcNodesLabel = new Label();
            this.vcNodesListView = new ListDataView();
            this.vcGroupsLabel = new Label();
            this.vcGroupsListView = new ListDataView();
            this.vcGroupNodesLabel = new Label();
            this.vcGroupNodesListBox = new ListBox();
            this.vcAssociativeDevicesLabel = new Label();
            this.vcAssociativeDevicesListView = new ListDataView();
            this.vcGetAssociationsButton = new Button();
            this.vcCreateAssociationButton = new Button();
            this.vcRemoveAssociationButton = new Button();
            this.vcAssignReturnRouteCheckBox = new CheckBox();
            this.SuspendLayout();
            // 
            // lists and their labels
            // 
            this.vcNodesLabel.Text = "Node:";
            Place(this.vcNodesLabel, 3, 3, 110, 15);
            InitList(this.vcNodesListView, "vcNodesListView");
            Place(this.vcNodesListView, 3, 21, 110, 200);
            this.vcGroupsLabel.Text = "Association groups:";
            Place(this.vcGroupsLabel, 119, 3, 200, 15);
            InitList(this.vcGroupsListView, "vcGroupsListView");
            Place(this.vcGroupsListView, 119, 21, 200, 200);
            this.vcGroupNodesLabel.Text = "Nodes in group:";
            Place(this.vcGroupNodesLabel, 325, 3, 100, 15);
            this.vcGroupNodesListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.vcGroupNodesListBox.Name = "vcGroupNodesListBox";
            Place(this.vcGroupNodesListBox, 325, 21, 100, 200);
            this.vcAssociativeDevicesLabel.Text = "Node to add:";
            Place(this.vcAssociativeDevicesLabel, 431, 3, 110, 15);
            InitList(this.vcAssociativeDevicesListView, "vcAssociativeDevicesListView");
            Place(this.vcAssociativeDevicesListView, 431, 21, 110, 200);
            // 
            // buttons
            // 
            this.vcGetAssociationsButton.Text = "Read Associations";
            this.vcGetAssociationsButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Place(this.vcGetAssociationsButton, 3, 227, 130, 23);
            this.vcCreateAssociationButton.Text = "Add to Group";
            this.vcCreateAssociationButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Place(this.vcCreateAssociationButton, 139, 227, 110, 23);
            this.vcRemoveAssociationButton.Text = "Remove from Group";
            this.vcRemoveAssociationButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Place(this.vcRemoveAssociationButton, 255, 227, 130, 23);
            this.vcAssignReturnRouteCheckBox.Text = "Assign return route";
            this.vcAssignReturnRouteCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Place(this.vcAssignReturnRouteCheckBox, 391, 227, 150, 23);
            // 
            // AssociationsForm
            // 
            this.ClientSize = new System.Drawing.Size(550, 253);
            this.MinimumSize = new System.Drawing.Size(560, 200);
            this.Controls.AddRange(new Control[] { this.vcNodesLabel, this.vcNodesListView, this.vcGroupsLabel, this.vcGroupsListView,
                this.vcGroupNodesLabel, this.vcGroupNodesListBox, this.vcAssociativeDevicesLabel, this.vcAssociativeDevicesListView,
                this.vcGetAssociationsButton, this.vcCreateAssociationButton, this.vcRemoveAssociationButton, this.vcAssignReturnRouteCheckBox });
            this.Name = "AssociationsForm";
            this.TabText = "Associations";
            this.Text = "Associations";
            this.ResumeLayout(false);
        }
    }
}
