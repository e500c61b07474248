/*
 * Lets a property grid edit a grouped parameter in a modal VariantGroupEditorForm. It acts only
 * when the grid supplies an editor service and the edited object is a ParameterWrapperCollection;
 * otherwise the value comes back unchanged.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using Pridevex.ZWave.Application;
using Pridevex.ZWave.ZWaveHAL.UI;

namespace Pridevex.ZWave.ZWaveHAL
{
    public class VariantGroupEditor :
        UITypeEditor
    {
        private IWindowsFormsEditorService edSvc;

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

            if (edSvc != null && context.Instance != null)
            {
                if (context.Instance is ParameterWrapperCollection)
                {
                    VariantGroupEditorForm vgf = new VariantGroupEditorForm();
                    if (!(value is ParamValue))
                    {
                        // A group not yet seeded is seeded first, so the dialog edits the one the command sends.
                        context.PropertyDescriptor.SetValue(context.Instance, null);
                        value = context.PropertyDescriptor.GetValue(context.Instance);
                    }
                    vgf.Obj = (ParamValue)value;

                    // On OK the form's object is returned. On cancel, the value passed in, or the
                    // freshly seeded group, is returned.
                    if (edSvc.ShowDialog(vgf) == DialogResult.OK)
                    {
                        value = vgf.Obj;
                    }
                }
            }

            return value;
        }       
    }
}
