/*
 * Shows the nested groups of one ParamValue in a list box and edits the selected group in a
 * property grid. Load wraps each group's sub-values in a ParameterWrapperCollection held in
 * vglist, which the list box binds to. Add and remove change both Obj.ParamValues and vglist
 * together, so a list position always names the same group in both. Obj must be set before the
 * form is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Pridevex.ZWave.ZWaveHAL;
using Pridevex.ZWave.Application;

namespace Pridevex.ZWave.ZWaveHAL.UI
{
    public partial class VariantGroupEditorForm : Form
    {
        private ParamValue mObj;
        /// <summary>
        /// Kept in the same order as Obj.ParamValues, because remove and selection use one list-box
        /// index for both lists.
        /// </summary>
        private BindingList<ParameterWrapperCollection> vglist = new BindingList<ParameterWrapperCollection>();

        public VariantGroupEditorForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load reads this once; it is expected to be set before the form loads.
        /// </summary>
        public ParamValue Obj
        {
            get { return mObj; }
            set { mObj = value; }
        }

        private void VariantGroupEditorForm_Load(object sender, EventArgs e)
        {
            if (Obj != null && Obj.ParamValues != null)
            {
                foreach (ParamValue p in Obj.ParamValues)
                {
                    // Each group is labelled with the parameter name and its position, for example
                    // "NAME[0]".
                    vglist.Add(new ParameterWrapperCollection(p.ParamValues, Obj.ParamDefinition.Name + "[" + vglist.Count.ToString() + "]"));
                }
            }

            // Binding comes after filling, so the list box starts with every group already
            // present.
            BindList();

            if (listBox1.Items.Count > 0)
            {
                listBox1.SelectedIndex = 0;
                prpParametersGrid.SelectedObject = vglist[0];
            }

        }

        private void BindList()
        {
            listBox1.DataSource = vglist;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // A new group is built from the definition's sub-parameters, each holding its default
            // value.
            ParamValue newVG = ParamValue.CreateParamValue(Obj.ParamDefinition);
            newVG.ParamValues = new List<ParamValue>();
            foreach (Param p in newVG.ParamDefinition.Param1)
            {
                newVG.ParamValues.Add(ParamValue.CreateParamValue(p));
            }

            // A parameter with no groups yet has a null list, which Load shows as an empty list
            // box.
            if (Obj.ParamValues == null)
            {
                Obj.ParamValues = new List<ParamValue>();
            }

            Obj.ParamValues.Add(newVG);

            // The label uses the count taken before the add, which equals the new item's index.
            vglist.Add(new ParameterWrapperCollection(newVG.ParamValues, Obj.ParamDefinition.Name + "[" + vglist.Count.ToString() + "]"));

            if (listBox1.Items.Count > 0)
            {
                // The added group is the last entry, so it is selected and shown straight away.
                listBox1.SelectedIndex = vglist.Count - 1;
                prpParametersGrid.SelectedObject = vglist[vglist.Count - 1];
            }
            else
            {
                prpParametersGrid.SelectedObject = null;
            }

        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and then nothing is removed.
            if (listBox1.SelectedIndex > -1)
            {
                // The group leaves both the data and the list shown in the UI.
                Obj.ParamValues.RemoveAt(listBox1.SelectedIndex);
                vglist.RemoveAt(listBox1.SelectedIndex);
            }
            
            // After a removal the selection returns to the first group, or the grid is cleared
            // once no groups remain.
            if (listBox1.Items.Count > 0)
            {
                listBox1.SelectedIndex = 0;
                prpParametersGrid.SelectedObject = vglist[0];
            }
            else
            {
                prpParametersGrid.SelectedObject = null;
            }
        }

        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid follows the list selection and is cleared when the selection becomes -1.
            if (listBox1.SelectedIndex > -1)
            {
                prpParametersGrid.SelectedObject = vglist[listBox1.SelectedIndex];
            }
            else
            {
                prpParametersGrid.SelectedObject = null;
            }
        }
    }
}
