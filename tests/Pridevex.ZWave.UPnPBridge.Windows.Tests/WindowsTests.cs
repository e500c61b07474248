using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Pridevex.ZWave.Application;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.UPnPBridge.UI;
using Pridevex.ZWave.ZWaveHAL;
using Xunit;

namespace Pridevex.ZWave.UPnPBridge.Tests
{
    /// <summary>
    /// The nodes, associations and command classes windows on the bridge started against the
    /// controller stand-in: each opened from its View menu entry, each command run from its control.
    /// </summary>
    public class WindowsTests : IClassFixture<BridgeFixture>
    {
        private readonly BridgeFixture bridge;

        public WindowsTests(BridgeFixture bridge)
        {
            this.bridge = bridge;
        }

        private void OnUi(Action action)
        {
            bridge.Manager.MainForm.Invoke(new MethodInvoker(action));
        }

        /// <summary>Opens a window through its View menu entry.</summary>
        private void Open(Type formType)
        {
            OnUi(() => bridge.Manager.MainForm.ViewToolStripMenuItem.DropDownItems.Cast<ToolStripItem>().First(i => (Type)i.Tag == formType).PerformClick());
        }

        /// <summary>Selects the rows of these nodes, which makes the first the current device.</summary>
        private void Select(ListView list, params byte[] nodeIds)
        {
            OnUi(() =>
            {
                foreach (ListViewItem item in list.Items) item.Selected = false;
                foreach (ListViewItem item in list.Items) if (nodeIds.Contains(((IDeviceInfo)item.Tag).Id)) item.Selected = true;
            });
        }

        /// <summary>
        /// Clicks once no progress window shows (DoAction drops a click while an action runs), without
        /// waiting, since the click shows the modal progress window.
        /// </summary>
        private void Click(Button button)
        {
            Func<bool> busy = () => (bool)bridge.Manager.MainForm.Invoke(new Func<bool>(() => System.Windows.Forms.Application.OpenForms.OfType<ProgressForm>().Any(f => f.Visible)));
            for (int i = 0; i < 200 && busy(); i++) Thread.Sleep(100);
            bridge.Manager.MainForm.BeginInvoke(new MethodInvoker(button.PerformClick));
        }

        private List<string> Rows(ListView list)
        {
            return (List<string>)bridge.Manager.MainForm.Invoke(new Func<List<string>>(() =>
                list.Items.Cast<ListViewItem>().Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToList()));
        }

        [Fact]
        public void NodesWindow_AddedReplacedAndRemovedNodesFollowTheList_WakeUpIntervalWaitsForTheSleepingNode()
        {
            Open(typeof(NodeForm));
            NodeForm form = bridge.Manager.NodeForm;

            Click(form.vcAddNodeButton);
            string added = bridge.WaitForLog(l => l.Contains("Add node done: node ")).Last(l => l.Contains("Add node done: node "));
            string newId = byte.Parse(added.Substring(added.LastIndexOf(' ') + 1)).ToString("000");
            Assert.Contains(Rows(form.vcNodesListView), r => r.StartsWith(newId));
            IDeviceInfo node = bridge.Manager.DocumentModel.Devices.Single(d => d.Id == byte.Parse(newId));
            Assert.Equal(RoleTypes.SlaveAlwaysOn, node.RoleType);
            Assert.True(bridge.Manager.DocumentModel.Controller.CommandClassesStore.IsSupported(node.Id, 0x25));

            bridge.Device("fail 2");
            Select(form.vcNodesListView, 2);
            Click(form.vcIsFailedButton);
            Assert.Contains(bridge.WaitForLog(l => l.Contains("Is failed node done")), l => l.EndsWith("Is failed node done: True"));
            Click(form.vcReplaceFailedButton);
            Assert.Contains(bridge.WaitForLog(l => l.Contains("Replace failed node done: node 2")), l => l.Contains("Replace failed node done: node 2"));
            Assert.Single(Rows(form.vcNodesListView), r => r.StartsWith("002"));

            bridge.Device("target " + int.Parse(newId));
            Click(form.vcRemoveNodeButton);
            Assert.Contains(bridge.WaitForLog(l => l.Contains("Remove node done")), l => l.EndsWith("Remove node done: " + int.Parse(newId)));
            Assert.DoesNotContain(Rows(form.vcNodesListView), r => r.StartsWith(newId));

            Select(form.vcNodesListView, 3);
            Click(form.vcSetWakeUpIntervalButton);
            bridge.WaitForLog(l => l.Contains("Set Wake Up Interval added to command queue for Node 3."));
            bridge.Device("wake 3");
            // The queue ends with Wake Up No More Information; a click before its end would be dropped.
            Assert.Contains(bridge.WaitForLog(l => l.Contains("003 - COMMAND_CLASS_WAKE_UP WAKE_UP_NO_MORE")),
                l => l.Contains("WAKE_UP_INTERVAL_SET [00 01 2C 01]"));
        }

        private int Count(string text)
        {
            return bridge.LogLines().Count(l => l.Contains(text));
        }

        /// <summary>Waits until the log shows the text that many times (each reading ends with the last group).</summary>
        private void WaitForCount(string text, int count)
        {
            bridge.WaitForLog(l => Count(text) >= count);
        }

        [Fact]
        public void AssociationsWindow_ReadsGroupsAndAddsAndRemovesANode()
        {
            Open(typeof(AssociationsForm));
            AssociationsForm form = bridge.Manager.AssociationsForm;
            Select(form.vcNodesListView, 4);

            // A click while the last reading still runs in DoAction would be dropped: wait for both its reports and its end.
            int reads = Count("Association group 3"), readsDone = Count("Read associations done");
            Click(form.vcGetAssociationsButton);
            WaitForCount("Association group 3", ++reads);
            WaitForCount("Read associations done", ++readsDone);
            Assert.Equal(new[] { "1 001", "2 ", "3 " }, Rows(form.vcGroupsListView));

            OnUi(() => form.vcGroupsListView.Items[1].Selected = true);
            Select(form.vcAssociativeDevicesListView, 2);
            Click(form.vcCreateAssociationButton);
            WaitForCount("Association group 3", ++reads);
            WaitForCount("Read associations done", ++readsDone);
            Assert.Equal("2 002", Rows(form.vcGroupsListView)[1]);

            OnUi(() => { form.vcGroupsListView.Items[1].Selected = true; form.vcGroupNodesListBox.SelectedIndex = 0; });
            Click(form.vcRemoveAssociationButton);
            Assert.Contains(bridge.WaitForLog(l => l.Contains("ASSOCIATION_REMOVE [02 02]")), l => l.Contains("ASSOCIATION_REMOVE [02 02]"));
            WaitForCount("Association group 3", ++reads);
            Assert.Equal("2 ", Rows(form.vcGroupsListView)[1]);
        }

        /// <summary>
        /// The property grid's side of a "..." edit: the editor's dialog is shown, its own grid gets the
        /// typed texts of the group shown first, and it is closed with OK.
        /// </summary>
        private class GridEditing : ITypeDescriptorContext, IWindowsFormsEditorService
        {
            public string[] Typed;
            public object Instance { get; set; }
            public PropertyDescriptor PropertyDescriptor { get; set; }
            public IContainer Container { get { return null; } }

            public DialogResult ShowDialog(Form dialog)
            {
                dialog.Show();
                object group = dialog.Controls.OfType<PropertyGrid>().First().SelectedObject;
                PropertyDescriptorCollection rows = TypeDescriptor.GetProperties(group);
                for (int i = 0; i < Typed.Length; i++) rows["#" + i].SetValue(group, Typed[i]);
                dialog.Close();
                return DialogResult.OK;
            }

            public object GetService(Type serviceType) { return this; }
            public bool OnComponentChanging() { return true; }
            public void OnComponentChanged() { }
            public void CloseDropDown() { }
            public void DropDownControl(Control control) { }
        }

        private ParameterWrapperCollection Choose(CommandClassForm form, string commandClass, string command)
        {
            ParameterWrapperCollection parameters = null;
            OnUi(() =>
            {
                form.vcCommandClassComboBox.SelectedItem = bridge.Manager.XmlDataManager.ZWaveDefinition.FindCommandClass(commandClass);
                form.vcCommandComboBox.SelectedItem = ((List<Command>)form.vcCommandComboBox.DataSource).First(c => c.Name == command);
                parameters = (ParameterWrapperCollection)form.vcParametersPropertyGrid.SelectedObject;
            });
            return parameters;
        }

        [Fact]
        public void CommandClassWindow_SendsTheChosenCommandWithItsGridValuesToTheNode()
        {
            Open(typeof(CommandClassForm));
            CommandClassForm form = bridge.Manager.CommandClassForm;
            Assert.False(form.vcSendModeNumericUpDown.Visible);
            Select(form.vcNodesListView, 2);

            // Mono's grid hands the typed text to the row's SetValue.
            ParameterWrapperCollection parameters = Choose(form, "COMMAND_CLASS_SWITCH_BINARY", "SWITCH_BINARY_SET");
            OnUi(() => TypeDescriptor.GetProperties(parameters)["#0"].SetValue(parameters, "FF"));
            Click(form.vcSendButton);
            Assert.True(bridge.DeviceSaid("node 2: switch ON"));
            // A click while this send still runs in DoAction would be dropped: wait for its end.
            Assert.Contains(bridge.WaitForLog(l => l.Contains("Send COMMAND_CLASS_SWITCH_BINARY")), l => l.Contains("SWITCH_BINARY_SET [FF] to node 002 done"));

            // A variant group is filled in the dialog that its "..." opens, and goes out as the bytes of each group in turn.
            parameters = Choose(form, "COMMAND_CLASS_MULTI_CMD", "MULTI_CMD_ENCAP");
            PropertyDescriptorCollection rows = TypeDescriptor.GetProperties(parameters);
            OnUi(() =>
            {
                rows["#0"].SetValue(parameters, "01");
                GridEditing editing = new GridEditing { Instance = parameters, PropertyDescriptor = rows["#1"], Typed = new[] { "03", "20", "01", "FF" } };
                ((UITypeEditor)rows["#1"].GetEditor(typeof(UITypeEditor))).EditValue(editing, editing, rows["#1"].GetValue(parameters));
            });
            Click(form.vcSendButton);
            Assert.Contains(bridge.WaitForLog(l => l.Contains("Send COMMAND_CLASS_MULTI_CMD")), l => l.Contains("MULTI_CMD_ENCAP [01 03 20 01 FF] to node 002 done"));
        }
    }
}
