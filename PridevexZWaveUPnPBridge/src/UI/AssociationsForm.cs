/*
 * Lays out the Associations window as a four-column table of lists under labels, above a bottom
 * strip of buttons. The public fields let other classes reach the controls directly.
 */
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
        public TableLayoutPanel vcListsPanel;
        public FlowLayoutPanel vcButtonsPanel;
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

        private static void InitList(ListDataView list, string name)
        {
            // MultiSelect and HideSelection are both off, so a single chosen row stays highlighted
            // while focus is on a button.
            list.Dock = DockStyle.Fill;
            list.View = View.Details;
            list.FullRowSelect = true;
            list.MultiSelect = false;
            list.HideSelection = false;
            list.Name = name;
        }

        /// <summary>
        /// Columns 0, 2 and 3 are fixed at 110 px and column 1 takes the rest. At the 560 px client
        /// width, the groups list gets about 230 px.
        /// </summary>
        private void InitializeComponent()
        {
            this.vcListsPanel = new TableLayoutPanel();
            this.vcButtonsPanel = new FlowLayoutPanel();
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
            // vcListsPanel: the lists with their labels above them
            // 
            this.vcNodesLabel.Text = "Node:";
            InitList(this.vcNodesListView, "vcNodesListView");
            this.vcGroupsLabel.Text = "Association groups:";
            InitList(this.vcGroupsListView, "vcGroupsListView");
            this.vcGroupNodesLabel.Text = "Nodes in group:";
            this.vcGroupNodesListBox.Dock = DockStyle.Fill;
            this.vcGroupNodesListBox.Name = "vcGroupNodesListBox";
            this.vcAssociativeDevicesLabel.Text = "Node to add:";
            InitList(this.vcAssociativeDevicesListView, "vcAssociativeDevicesListView");
            foreach (Label label in new Label[] { this.vcNodesLabel, this.vcGroupsLabel, this.vcGroupNodesLabel, this.vcAssociativeDevicesLabel })
            {
                label.Dock = DockStyle.Fill;
            }
            this.vcListsPanel.Dock = DockStyle.Fill;
            this.vcListsPanel.ColumnCount = 4;
            this.vcListsPanel.RowCount = 2;
            this.vcListsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
            this.vcListsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            this.vcListsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
            this.vcListsPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110));
            this.vcListsPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 18));
            this.vcListsPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            this.vcListsPanel.Controls.Add(this.vcNodesLabel, 0, 0);
            this.vcListsPanel.Controls.Add(this.vcGroupsLabel, 1, 0);
            this.vcListsPanel.Controls.Add(this.vcGroupNodesLabel, 2, 0);
            this.vcListsPanel.Controls.Add(this.vcAssociativeDevicesLabel, 3, 0);
            this.vcListsPanel.Controls.Add(this.vcNodesListView, 0, 1);
            this.vcListsPanel.Controls.Add(this.vcGroupsListView, 1, 1);
            this.vcListsPanel.Controls.Add(this.vcGroupNodesListBox, 2, 1);
            this.vcListsPanel.Controls.Add(this.vcAssociativeDevicesListView, 3, 1);
            this.vcListsPanel.Name = "vcListsPanel";
            // 
            // vcButtonsPanel
            // 
            this.vcGetAssociationsButton.Text = "Read Associations";
            this.vcGetAssociationsButton.AutoSize = true;
            this.vcCreateAssociationButton.Text = "Add to Group";
            this.vcCreateAssociationButton.AutoSize = true;
            this.vcRemoveAssociationButton.Text = "Remove from Group";
            this.vcRemoveAssociationButton.AutoSize = true;
            this.vcAssignReturnRouteCheckBox.Text = "Assign return route";
            this.vcAssignReturnRouteCheckBox.AutoSize = true;
            this.vcButtonsPanel.Dock = DockStyle.Bottom;
            this.vcButtonsPanel.Height = 32;
            this.vcButtonsPanel.Controls.AddRange(new Control[] { this.vcGetAssociationsButton, this.vcCreateAssociationButton,
                this.vcRemoveAssociationButton, this.vcAssignReturnRouteCheckBox });
            this.vcButtonsPanel.Name = "vcButtonsPanel";
            // 
            // AssociationsForm
            // 
            this.ClientSize = new System.Drawing.Size(560, 253);
            this.MinimumSize = new System.Drawing.Size(560, 200);
            this.Controls.Add(this.vcListsPanel);
            this.Controls.Add(this.vcButtonsPanel);
            this.Name = "AssociationsForm";
            this.TabText = "Associations";
            this.Text = "Associations";
            this.ResumeLayout(false);
        }
    }
}
