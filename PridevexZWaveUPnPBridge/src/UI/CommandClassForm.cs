/*
 * Builds the Command Classes window from absolutely placed controls, with Place setting location
 * and size in one call. The public fields give outside code direct access to the combos, property
 * grid and send controls.
 */
using System.Windows.Forms;
using Pridevex.Framework.UI.Controls;

namespace Pridevex.ZWave.UPnPBridge.UI
{
    /// <summary>
    /// Dockable "Command Classes" window: a command class and one of its commands from the Z-Wave
    /// definitions, its parameters in a property grid, and Send to the selected node.
    /// </summary>
    public class CommandClassForm : Pridevex.ZWave.UPnPBridge.Classes.DockableView
    {
        public Label vcNodesLabel;
        public ListDataView vcNodesListView;
        public Label vcCommandClassLabel;
        public ComboBox vcCommandClassComboBox;
        public Label vcCommandLabel;
        public ComboBox vcCommandComboBox;
        public PropertyGrid vcParametersPropertyGrid;
        public Label vcSendModeLabel;
        public NumericUpDown vcSendModeNumericUpDown;
        public Button vcSendButton;

        public CommandClassForm()
        {
            InitializeComponent();
        }

        private static void Place(Control control, int x, int y, int width, int height)
        {
            control.Location = new System.Drawing.Point(x, y);
            control.Size = new System.Drawing.Size(width, height);
        }

        /// <summary>
        /// The send-mode label and number box start hidden and stay hidden unless other code sets
        /// Visible. Both combo boxes are DropDownList, so only listed entries can be chosen.
        /// </summary>
        private void InitializeComponent()
        {
            this.vcNodesLabel = new Label();
            this.vcNodesListView = new ListDataView();
            this.vcCommandClassLabel = new Label();
            this.vcCommandClassComboBox = new ComboBox();
            this.vcCommandLabel = new Label();
            this.vcCommandComboBox = new ComboBox();
            this.vcParametersPropertyGrid = new PropertyGrid();
            this.vcSendModeLabel = new Label();
            this.vcSendModeNumericUpDown = new NumericUpDown();
            this.vcSendButton = new Button();
            this.SuspendLayout();
            // 
            // node list
            // 
            this.vcNodesLabel.Text = "Node:";
            Place(this.vcNodesLabel, 3, 3, 80, 15);
            this.vcNodesListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.vcNodesListView.View = View.Details;
            this.vcNodesListView.FullRowSelect = true;
            this.vcNodesListView.MultiSelect = false;
            this.vcNodesListView.HideSelection = false;
            this.vcNodesListView.Name = "vcNodesListView";
            Place(this.vcNodesListView, 3, 21, 80, 229);
            // 
            // command class and command
            // 
            this.vcCommandClassLabel.Text = "Command class:";
            Place(this.vcCommandClassLabel, 89, 3, 100, 15);
            this.vcCommandClassComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.vcCommandClassComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.vcCommandClassComboBox.Name = "vcCommandClassComboBox";
            Place(this.vcCommandClassComboBox, 195, 0, 300, 21);
            this.vcCommandLabel.Text = "Command:";
            Place(this.vcCommandLabel, 89, 27, 100, 15);
            this.vcCommandComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.vcCommandComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.vcCommandComboBox.Name = "vcCommandComboBox";
            Place(this.vcCommandComboBox, 195, 24, 300, 21);
            // 
            // vcParametersPropertyGrid
            // 
            this.vcParametersPropertyGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.vcParametersPropertyGrid.ToolbarVisible = false;
            this.vcParametersPropertyGrid.HelpVisible = false;
            this.vcParametersPropertyGrid.Name = "vcParametersPropertyGrid";
            Place(this.vcParametersPropertyGrid, 89, 51, 406, 170);
            // 
            // send mode (only where the command class actions have it) and send
            // 
            this.vcSendModeLabel.Text = "Send mode:";
            this.vcSendModeLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.vcSendModeLabel.Visible = false;
            Place(this.vcSendModeLabel, 89, 230, 70, 15);
            this.vcSendModeNumericUpDown.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.vcSendModeNumericUpDown.Visible = false;
            Place(this.vcSendModeNumericUpDown, 165, 227, 60, 21);
            this.vcSendButton.Text = "Send";
            this.vcSendButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Place(this.vcSendButton, 420, 227, 75, 23);
            // 
            // CommandClassForm
            // 
            this.ClientSize = new System.Drawing.Size(500, 253);
            this.MinimumSize = new System.Drawing.Size(400, 200);
            this.Controls.AddRange(new Control[] { this.vcNodesLabel, this.vcNodesListView, this.vcCommandClassLabel, this.vcCommandClassComboBox,
                this.vcCommandLabel, this.vcCommandComboBox, this.vcParametersPropertyGrid, this.vcSendModeLabel, this.vcSendModeNumericUpDown,
                this.vcSendButton });
            this.Name = "CommandClassForm";
            this.TabText = "Command Classes";
            this.Text = "Command Classes";
            this.ResumeLayout(false);
        }
    }
}
