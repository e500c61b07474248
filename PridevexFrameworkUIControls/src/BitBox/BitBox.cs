/*
 * Implements an eight-cell control in which the user drags across unlocked cells to select a
 * contiguous run of bits, and in which bits can be locked so they can't be picked. Two
 * eight-element arrays hold the state, both indexed by bit number: innerbits holds the current
 * selection and lockedbits holds the locks. A mouse down on an unlocked cell clears the selection
 * and anchors startbit. Moving with the left button held moves endbit, and ChangeRange marks bits
 * from the anchor toward it and raises RangeChanged. OnPaint draws every bit through DrawBit,
 * using cached brushes and a pen that are rebuilt whenever their color or width no longer matches
 * the properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Pridevex.Framework.UI.Controls.BitBox
{
    public class BitBox : UserControl
    {
        /// <summary>
        /// Backing delegate for RangeChanged. ChangeRange invokes it after a mouse down and after
        /// each move onto a new bit.
        /// </summary>
        private EventHandler mRangeChanged;

        public event EventHandler RangeChanged
        {
            add
            {
                mRangeChanged = (EventHandler)EventHandler.Combine(mRangeChanged, value);
            }
            remove
            {
                mRangeChanged = (EventHandler)EventHandler.Remove(mRangeChanged, value);
            }
        }

        /// <summary>
        /// Current selection, one flag per bit number 0..7. The mouse handlers and SetBitRange set
        /// flags, and ClearInnerBits resets them.
        /// </summary>
        private bool[] innerbits = new bool[8];
        /// <summary>
        /// Locked bits, indexed the same way. GetBitNo can't return a locked bit, ChangeRange stops
        /// at one, and DrawBit paints the locked color over the selection fill.
        /// </summary>
        private bool[] lockedbits = new bool[8];
        private Color mFilledBitColor = SystemColors.ControlDark;
        private Color mEmptyBitColor = SystemColors.Window;
        private Color mLockedBitColor = SystemColors.ControlDarkDark;
        private Color mSeparatorColor = SystemColors.ControlDarkDark;
        private SeparatorWidth mSeparatorWidth;
        private bool mInversed;
        private bool mShowBitCaptions;
        private SolidBrush mFilledBitBrush;
        private SolidBrush mEmptyBitBrush;
        private SolidBrush mLockedBitBrush;
        private Pen mSeparatorPen;
        /// <summary>
        /// End of the drag selection, as a bit number. MouseDown sets it equal to startbit, and
        /// MouseMove moves it before calling ChangeRange.
        /// </summary>
        private int endbit;
        /// <summary>
        /// Anchor of the drag, set by MouseDown. It is -1 when the press missed every unlocked
        /// cell, which keeps MouseMove from changing the range.
        /// </summary>
        private int startbit;
        private IContainer components = null;

        public BitBox()
        {
            InitializeComponent();
            // Every bit is repainted on each Invalidate during a drag, so double buffering keeps
            // those repaints from flickering.
            DoubleBuffered = true;
        }

        // Public properties
        public int BitRangeStart
        {
            // Lowest selected bit number, or -1 when nothing is selected. With bits 2..5 set this
            // returns 2.
            get
            {
                for (int i = 0; i < 8; i++)
                {
                    if (innerbits[i]) return i;
                }
                return -1;
            }
        }

        public int BitRangeEnd
        {
            // Highest selected bit number, found by scanning down from 7, or -1 when nothing is
            // selected. With bits 2..5 set this returns 5.
            get
            {
                for (int i = 7; i > -1; i--)
                {
                    if (innerbits[i]) return i;
                }
                return -1;
            }
        }

        /// <summary>
        /// The color setters only store the value and trigger no repaint. The matching brush or pen
        /// is rebuilt lazily the next time it is used for painting.
        /// </summary>
        public Color FilledBitColor
        {
            get { return mFilledBitColor; }
            set { mFilledBitColor = value; }
        }

        public Color EmptyBitColor
        {
            get { return mEmptyBitColor; }
            set { mEmptyBitColor = value; }
        }

        public Color LockedBitColor
        {
            get { return mLockedBitColor; }
            set { mLockedBitColor = value; }
        }

        public Color SeparatorColor
        {
            get { return mSeparatorColor; }
            set { mSeparatorColor = value; }
        }

        /// <summary>
        /// Its numeric value is used both as the pen width and as the margin around the cells in
        /// GetBitRectangle.
        /// </summary>
        public SeparatorWidth SeparatorWidth
        {
            get { return mSeparatorWidth; }
            set { mSeparatorWidth = value; }
        }

        /// <summary>
        /// When true, bit 0 is drawn in the rightmost slot and bit 7 in the leftmost. DrawBit and
        /// GetBitNo both apply this mapping.
        /// </summary>
        public bool Inversed
        {
            get { return mInversed; }
            set { mInversed = value; }
        }

        public bool ShowBitCaptions
        {
            get { return mShowBitCaptions; }
            set { mShowBitCaptions = value; }
        }

        // Private
        private SolidBrush FilledBitBrush
        {
            // Creates the brush on first use. If FilledBitColor has changed since then, the old
            // brush is disposed and the getter re-enters itself with a null field, so it builds a
            // new brush in the current color. The other two brushes and the pen follow the same
            // pattern.
            get
            {
                if (mFilledBitBrush == null)
                {
                    mFilledBitBrush = new SolidBrush(mFilledBitColor);
                }
                else
                {
                    if (mFilledBitBrush.Color != mFilledBitColor)
                    {
                        // changed brush color
                        mFilledBitBrush.Dispose();
                        mFilledBitBrush = null;
                        mFilledBitBrush = this.FilledBitBrush;
                    }
                }
                return mFilledBitBrush;
            }
        }

        private SolidBrush EmptyBitBrush
        {
            get
            {
                if (mEmptyBitBrush == null)
                {
                    mEmptyBitBrush = new SolidBrush(mEmptyBitColor);
                }
                else
                {
                    if (mEmptyBitBrush.Color != mEmptyBitColor)
                    {
                        // changed brush color
                        mEmptyBitBrush.Dispose();
                        mEmptyBitBrush = null;
                        mEmptyBitBrush = this.EmptyBitBrush;
                    }
                }
                return mEmptyBitBrush;
            }
        }

        private SolidBrush LockedBitBrush
        {
            get
            {
                if (mLockedBitBrush == null)
                {
                    mLockedBitBrush = new SolidBrush(mLockedBitColor);
                }
                else
                {
                    if (mLockedBitBrush.Color != mLockedBitColor)
                    {
                        // changed brush color
                        mLockedBitBrush.Dispose();
                        mLockedBitBrush = null;
                        mLockedBitBrush = this.LockedBitBrush;
                    }
                }
                return mLockedBitBrush;
            }
        }

        private Pen SeparatorPen
        {
            get
            {
                if (mSeparatorPen == null)
                {
                    mSeparatorPen = new Pen(mSeparatorColor);
                    // The enum's numeric value becomes the pen width.
                    mSeparatorPen.Width = (float)mSeparatorWidth;
                }
                else
                {
                    // The width is compared as an integer, so a changed SeparatorWidth also forces
                    // a new pen.
                    if (mSeparatorPen.Color != mSeparatorColor || mSeparatorPen.Width != ((int)mSeparatorWidth))
                    {
                        // changed pen color or width
                        mSeparatorPen.Dispose();
                        mSeparatorPen = null;
                        mSeparatorPen = this.SeparatorPen;
                    }
                }
                return mSeparatorPen;
            }
        }

        public bool HasValidRange
        {
            // False when no bit is selected, because both ends are then -1. Any selection gives
            // start ≤ end within 0..7.
            get
            {
                return BitRangeStart <= BitRangeEnd && BitRangeStart >= 0 && BitRangeEnd < 8;
            }
        }

        // Methods
        public void SetBitRange(int startRange, int endRange)
        {
            // Both ends must lie in 0..7 with start not after end. For example, (2,5) sets bits 2
            // to 5, while (5,2) or (0,8) throws ApplicationException. Bits already set outside the
            // range stay set, and RangeChanged is not raised.
            if ((startRange <= endRange && startRange >= 0 && startRange < 8 && endRange >= 0 && endRange < 8))
            {
                for (int i = startRange; i <= endRange; i++)
                {
                    innerbits[i] = true;
                }
                this.Invalidate();
                // Refresh repaints at once instead of waiting for the queued paint.
                this.Refresh();
            }
            else
            {
                throw new ApplicationException("The startRange value should be less than endRange value. Both values should be in range 0..7");
            }

        }

        /// <summary>
        /// Moves the current selection into the locked set and then clears the selection, so those
        /// bits can't be selected until they are unlocked. RangeChanged is not raised.
        /// </summary>
        public void LockAndClearCurrentRange()
        {
            // Convert inner to locked..            
            for (int i = 0; i < 8; i++)
            {
                if (innerbits[i])
                    lockedbits[i] = true;
            }
            ClearInnerBits();
            this.Invalidate();
            this.Refresh();
        }

        /// <summary>
        /// Unlocks bits start..end inclusive. There is no bounds check, so an index outside 0..7
        /// throws IndexOutOfRangeException, and a start greater than end changes nothing.
        /// </summary>
        public void UnLockRange(int start, int end)
        {
            for (int i = start; i <= end; i++)
            {
                lockedbits[i] = false;
            }
            this.Invalidate();
            this.Refresh();
        }

        /// <summary>
        /// Locks bits start..end inclusive, with the same bounds behaviour as UnLockRange. Selected
        /// bits inside the range stay selected but are painted with the locked color on top.
        /// </summary>
        public void LockRange(int start, int end)
        {
            for (int i = start; i <= end; i++)
            {
                lockedbits[i] = true;
            }
            this.Invalidate();
            this.Refresh();
        }

        /// <summary>
        /// Unlocks every bit without repainting, so the change shows at the next paint.
        /// </summary>
        public void ClearLockedBits()
        {
            for (int i = 0; i < 8; i++)
            {
                lockedbits[i] = false;
            }
        }

        private void ClearInnerBits()
        {
            for (int i = 0; i < 8; i++)
            {
                innerbits[i] = false;
            }
        }

        /// <summary>
        /// Clears both the selection and the locks, without repainting or raising RangeChanged.
        /// </summary>
        public void ClearBits()
        {
            ClearInnerBits();
            ClearLockedBits();
        }

        #region override

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Paints in bit order. Inversed changes only where each bit lands on screen.
            for (int i = 0; i < 8; i++)
            {
                DrawBit(i, e);
            }
        }

        private void DrawBit(int bitNo, PaintEventArgs e)
        {
            if (bitNo < 0 || bitNo > 7) throw new ApplicationException("The bitNo value should be in range 0..7");

            // first paint..
            Rectangle targetRECT = Inversed ? this.GetBitRectangle(7 - bitNo, this.ClientRectangle) : this.GetBitRectangle(bitNo, this.ClientRectangle);
            // Layering order matters: the selected or empty fill comes first, then a locked fill
            // that covers it, then the outline, then the caption.
            if (innerbits[bitNo])
                e.Graphics.FillRectangle(FilledBitBrush, targetRECT);
            else
                e.Graphics.FillRectangle(EmptyBitBrush, targetRECT);

            // then locked..
            if (lockedbits[bitNo])
                e.Graphics.FillRectangle(LockedBitBrush, targetRECT);

            if (SeparatorPen.Width > 0)
                // then grid if not 0
                e.Graphics.DrawRectangle(SeparatorPen, targetRECT);

            // Captions show the bit number, not the slot, so with Inversed set the leftmost cell
            // reads 7. Locked bits get a gray caption.
            if (ShowBitCaptions)
            {
                // bitno..
                if (lockedbits[bitNo])
                    e.Graphics.DrawString((bitNo).ToString(), Font, Brushes.Gray, targetRECT);
                else
                    e.Graphics.DrawString((bitNo).ToString(), Font, Brushes.Black, targetRECT);
            }
        }

        /// <summary>
        /// Gets the rectangle for the parameter bit
        /// </summary>
        private Rectangle GetBitRectangle(int bitNo, Rectangle fromRectangle)
        {
            // left 0-8..
            int bitSize = (fromRectangle.Width - 2 * (int)SeparatorWidth) / 8;
            // The argument is a screen slot that callers have already mapped for Inversed. The
            // client width, minus a separator-width margin on each side, is split into eight cells
            // by integer division. If SeparatorWidth converts to 2 and the width is 264, each cell
            // is (264-4)/8 = 32 wide, and slot 3 starts at x = 32*3+2 = 98. Pixels left over from
            // the division stay unused at the right, and the height loses the margin at top and
            // bottom.
            return new Rectangle(new Point((bitSize * bitNo + (int)SeparatorWidth), ClientRectangle.Top + (int)SeparatorWidth), new Size(bitSize, fromRectangle.Height - 2 * (int)SeparatorWidth));
        }

        /// <summary>
        /// Acts only while the left button is held after a press on an unlocked bit. It moves
        /// endbit to the unlocked bit under the cursor and calls ChangeRange only when that bit
        /// differs from endbit, so RangeChanged fires once per newly reached bit. Hovering over a
        /// locked cell or outside the cells leaves the range unchanged.
        /// </summary>
        private void BitBox_MouseMove(object sender, MouseEventArgs e)
        {
            // If the left mouse button is down, then draw IF in the "right place"
            if (e.Button == MouseButtons.Left)
            {
                int bitno = GetBitNo(e);
                if (startbit != -1)
                {
                    if (bitno != -1)
                    {
                        if (endbit != bitno)
                        {
                            endbit = bitno;
                            ChangeRange();
                        }
                    }
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// Maps the cursor to a bit number: i walks the screen slots left to right, and ndx is the
        /// bit drawn in that slot. Locked bits are skipped, so the result is -1 over a locked cell
        /// or outside all cells.
        /// </summary>
        private int GetBitNo(MouseEventArgs e)
        {
            int ndx;
            for (int i = 0; i < 8; i++)
            {
                ndx = Inversed ? 7 - i : i;
                if (!lockedbits[ndx])
                    if (GetBitRectangle(i, this.ClientRectangle).Contains(e.Location)) // if not locked
                    {
                        return (ndx);
                    }
            }
            return (-1);
        }

        /// <summary>
        /// Any mouse button starts a new selection. A press on an unlocked bit clears the previous
        /// selection and selects that single bit. A press anywhere else sets startbit to -1, keeps
        /// the old selection and blocks dragging until the next press.
        /// </summary>
        private void BitBox_MouseDown(object sender, MouseEventArgs e)
        {
            startbit = GetBitNo(e);
            endbit = startbit;
            if (startbit != -1)
            {
                ClearInnerBits(); // clearall running bits..
                ChangeRange();
                this.Invalidate();
            }
        }

        #endregion

        /// <summary>
        /// Sets bits by walking from startbit toward endbit in either direction, stopping at the
        /// first locked bit, so a selection never spans a lock. For example, start 1 and end 5 with
        /// bit 3 locked sets only bits 1 and 2, and start 5 with end 1 walks downward. Bits set
        /// earlier in the drag are not cleared here, and RangeChanged is raised on every call.
        /// </summary>
        private void ChangeRange()
        {
            int i;
            if (startbit <= endbit)
            {
                for (i = startbit; i <= endbit; i++)
                {
                    if (lockedbits[i]) break;
                    innerbits[i] = true;
                }
            }
            else
            {
                for (i = startbit; i >= endbit; i--)
                {
                    if (lockedbits[i]) break;
                    innerbits[i] = true;
                }
            }
            if (mRangeChanged != null)
                mRangeChanged(this, EventArgs.Empty);
        }

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer container when disposing; base.Dispose then releases the control
        /// itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Method for designer, avoid changes here!
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BitBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BitBox";
            this.Size = new System.Drawing.Size(264, 80);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BitBox_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BitBox_MouseMove);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
