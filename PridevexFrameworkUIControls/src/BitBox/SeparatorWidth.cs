/*
 * Names the four strengths, None through Strong, a separator line can have.
 */
namespace Pridevex.Framework.UI.Controls.BitBox
{
    public enum SeparatorWidth
    {
        None = 0,
        Weak = 1,
        Normal = 2,
        Strong = 3
    }
}
