/*
 * Checks parts of the HAL that need no controller: CustomLoader falling back to its base classes
 * when the working directory holds no plugin, the parameter grid's variant group editor, sized
 * ASCII arrays, and the log file. EditorHost stands in for a property grid during a "..." edit. It
 * shows the editor's dialog without blocking, lets the test work on it, then presses OK. Tests
 * that touch the file system use a fresh temp folder and delete it in finally.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Pridevex.ZWave.Application;
using Pridevex.ZWave.ZWaveHAL;
using Pridevex.ZWave.ZWaveHAL.Actions;
using Pridevex.ZWave.ZWaveHAL.UI;
using Xunit;

namespace Pridevex.ZWave.ZWaveHAL.Tests
{
    public class LoaderAndGridTests
    {
        [Fact]
        public void CustomLoader_WithoutPluginInWorkingDirectory_UsesBaseClasses()
        {
            string cwd = Environment.CurrentDirectory;
            // A new empty folder holds no plugin, so the loader must return the base entry point
            // and the base view actions.
            string dir = Path.Combine(Path.GetTempPath(), "halnoplugin" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                Environment.CurrentDirectory = dir;
                CustomLoader loader = new CustomLoader();
                Assert.Equal(typeof(BaseEntryPointHAL), loader.Instance.GetType());
                Assert.Equal(typeof(NodesViewActions), loader.NodesViewActions.GetType());
                Assert.Equal(typeof(AssociationsViewActions), loader.AssociationsViewActions.GetType());
                Assert.Equal(typeof(PollViewActions), loader.PollViewActions.GetType());
            }
            finally
            {
                // The working directory is restored before the folder is deleted, so later tests
                // run where they started.
                Environment.CurrentDirectory = cwd;
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ParameterGrid_VariantGroupEditedThroughItsDialog()
        {
            Command cmd = new XmlDataManager().ZWaveDefinition.FindCommandClass("COMMAND_CLASS_MULTI_CMD").FindCommand("MULTI_CMD_ENCAP");
            List<ParamValue> values = cmd.Params.Select(ParamValue.CreateParamValue).ToList();
            ParameterWrapperCollection collection = new ParameterWrapperCollection(values, cmd.Name);
            // Rows are named # plus the parameter index. Row #1 of MULTI_CMD_ENCAP is its variant
            // group.
            PropertyDescriptor groupRow = TypeDescriptor.GetProperties(collection)["#1"];

            groupRow.SetValue(collection, null); // seeds one group of defaults
            ParamValue group = (ParamValue)groupRow.GetValue(collection);
            Assert.Single(group.ParamValues);

            var editor = (System.Drawing.Design.UITypeEditor)groupRow.GetEditor(typeof(System.Drawing.Design.UITypeEditor));
            // The edit adds a second group and fills its #1 with 20. It then selects and removes
            // the first group, so the one group left is the added one.
            EditorHost host = new EditorHost(collection, form =>
            {
                ((Button)form.Controls.Find("btnAdd", true)[0]).PerformClick();
                PropertyGrid grid = (PropertyGrid)form.Controls.Find("prpParametersGrid", true)[0];
                ParameterWrapperCollection second = (ParameterWrapperCollection)grid.SelectedObject;
                TypeDescriptor.GetProperties(second)["#1"].SetValue(second, new List<byte> { 0x20 });
                ((ListBox)form.Controls.Find("listBox1", true)[0]).SelectedIndex = 0;
                ((Button)form.Controls.Find("btnRemove", true)[0]).PerformClick();
            });
            // EditValue returns the same group object, edited in place, and only the added group's
            // bytes remain in it.
            Assert.Same(group, editor.EditValue(host, host, group));

            Assert.Single(group.ParamValues);
            Assert.Equal(new byte[] { 0x20 }, group.ParamValues[0].ParamValues[1].ByteValueList);
        }

        [Fact]
        public void ParameterGrid_AsciiSizedByAnotherFieldTakesTheTypedText()
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // A minimal definition in which label is an ASCII array whose size is taken from the
            // length field.
            doc.LoadXml("<zw_classes><cmd_class name=\"COMMAND_CLASS_LABEL\" key=\"0xF1\" version=\"1\"><cmd name=\"LABEL_SET\" key=\"0x01\">"
                + "<param name=\"length\" type=\"BYTE\"/><param name=\"label\" type=\"ARRAY\" sizeref=\"length\" format=\"ascii\"/></cmd></cmd_class></zw_classes>");
            Command cmd = ZWaveXml.ZWaveDefinition.Load(doc).FindCommandClass("COMMAND_CLASS_LABEL").FindCommand("LABEL_SET");
            ParameterWrapperCollection collection = new ParameterWrapperCollection(cmd.Params.Select(ParamValue.CreateParamValue).ToList(), cmd.Name);

            // The typed text becomes one byte per character, four bytes for Hall.
            TypeDescriptor.GetProperties(collection)["#1"].SetValue(collection, "Hall");

            Assert.Equal(new byte[] { 0x48, 0x61, 0x6C, 0x6C }, collection[1].ByteValueList);
        }

        [Fact]
        public void LogFile_CreatedInUserDataFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "hallog" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                LogManager log = new LogManager();
                // CreateLogFile puts the file in the given folder, under a name that matches the
                // HAL_current_output_*.log pattern.
                log.CreateLogFile("hal", null, dir);
                log.LogMessage("first line");

                string file = Directory.GetFiles(dir, "HAL_current_output_*.log").Single();
                // FileShare.ReadWrite lets the read succeed even if the log still has the file
                // open for writing. The first line carries a prefix before ": first line".
                using (StreamReader reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    Assert.EndsWith(": first line", reader.ReadLine());
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Acts as both the type descriptor context and the editor service. GetService hands out
        /// itself only for IWindowsFormsEditorService and returns null for anything else.
        /// </summary>
        class EditorHost : ITypeDescriptorContext, IWindowsFormsEditorService
        {
            readonly object mInstance;
            readonly Action<Form> mEdit;
            public EditorHost(object instance, Action<Form> edit) { mInstance = instance; mEdit = edit; }
            public object GetService(Type serviceType) { return serviceType == typeof(IWindowsFormsEditorService) ? this : null; }
            public IContainer Container { get { return null; } }
            public object Instance { get { return mInstance; } }
            public PropertyDescriptor PropertyDescriptor { get { return null; } }
            public bool OnComponentChanging() { return true; }
            public void OnComponentChanged() { }
            public void CloseDropDown() { }
            public void DropDownControl(Control control) { }
            /// <summary>
            /// Show, not ShowDialog, keeps the test thread free to run the edit. The method then
            /// returns whatever DialogResult the OK click leaves on the dialog.
            /// </summary>
            public DialogResult ShowDialog(Form dialog)
            {
                dialog.Show();
                mEdit(dialog);
                ((Button)dialog.Controls.Find("btnOk", true)[0]).PerformClick();
                return dialog.DialogResult;
            }
        }
    }
}
