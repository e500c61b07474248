/*
 * Drives the BitBox bit-range control as a user would, through a subclass that feeds synthetic
 * mouse presses and drags into the protected handlers. WithBox hosts each box on the shown test
 * form that Ui.Run provides and counts RangeChanged events. The tests check press-and-drag
 * selection, locked bits, LockAndClearCurrentRange, the Inversed slot order and argument checks in
 * SetBitRange.
 */
using System;
using System.Windows.Forms;
using Xunit;
using BitBoxControl = Pridevex.Framework.UI.Controls.BitBox.BitBox;

namespace Pridevex.Framework.UI.Tests
{
    public class BitBoxTests
    {
        /// <summary>Feeds mouse input the way the window does, through OnMouseDown/OnMouseMove.</summary>
        private class MouseBitBox : BitBoxControl
        {
            // Without separators every cell is an eighth of the width; the point is the cell's middle.
            private MouseEventArgs At(int slot)
            {
                // Integer division drops the remainder. For example, a width of 100 gives cells of
                // 12 and slot 3 lands at x = 36 + 6 = 42. Aiming at the cell middle keeps the
                // point inside the intended slot even though the real cells are slightly wider.
                int cell = ClientSize.Width / 8;
                return new MouseEventArgs(MouseButtons.Left, 1, slot * cell + cell / 2, ClientSize.Height / 2, 0);
            }

            /// <summary>
            /// Press and DragTo call the same handlers the window would, with the left button set
            /// in the event args, so a drag is a move while that button is reported down.
            /// </summary>
            public void Press(int slot) { OnMouseDown(At(slot)); }
            public void DragTo(int slot) { OnMouseMove(At(slot)); }
        }

        /// <summary>
        /// The counter is captured by the closure, so the Func handed to the body returns the count
        /// at the moment it is called, not a snapshot.
        /// </summary>
        private static void WithBox(Action<MouseBitBox, Func<int>> body)
        {
            Ui.Run(form =>
            {
                MouseBitBox box = new MouseBitBox();
                form.Controls.Add(box);
                int changes = 0;
                // This subscribes before the body runs, so every RangeChanged raised by the body's
                // calls is counted.
                box.RangeChanged += delegate { changes++; };
                body(box, () => changes);
            });
        }

        [Fact]
        public void PressAndDragSelectsRangeAndRaisesRangeChanged()
        {
            WithBox((box, changes) =>
            {
                box.SetBitRange(6, 7);
                box.Press(1);
                box.DragTo(2);
                box.DragTo(3);
                // The press drops the old selection; each step raises RangeChanged.
                Assert.Equal(1, box.BitRangeStart);
                Assert.Equal(3, box.BitRangeEnd);
                Assert.True(box.HasValidRange);
                // The count is three: one for the press and one for each drag step. The
                // SetBitRange(6, 7) call adds nothing, as the test below also shows with a count
                // of 0.
                Assert.Equal(3, changes());
            });
        }

        [Fact]
        public void LockedBitsStopADragAndIgnoreAPress()
        {
            WithBox((box, changes) =>
            {
                // Only bit 4 is locked, which leaves bits 0–3 and 5–7 selectable on either side of
                // it.
                box.LockRange(4, 4);
                box.Press(2);
                box.DragTo(6);
                Assert.Equal(2, box.BitRangeStart);
                // The drag toward slot 6 stops at bit 3, the last free bit before the locked one,
                // so the range never spans a locked bit.
                Assert.Equal(3, box.BitRangeEnd);

                int before = changes();
                box.Press(4);
                // A press on a locked bit raises no RangeChanged and keeps the earlier start of 2.
                Assert.Equal(before, changes());
                Assert.Equal(2, box.BitRangeStart);

                box.UnLockRange(4, 4);
                box.Press(4);
                Assert.Equal(4, box.BitRangeStart);
                // After UnLockRange the same press selects the single bit 4..4.
                Assert.Equal(4, box.BitRangeEnd);
            });
        }

        [Fact]
        public void LockAndClearCurrentRangeTurnsSelectionIntoLockedBits()
        {
            WithBox((box, changes) =>
            {
                box.SetBitRange(2, 4);
                // SetBitRange changes the selection from code without raising RangeChanged.
                Assert.Equal(0, changes());
                box.LockAndClearCurrentRange();
                Assert.False(box.HasValidRange);
                // After the selection is turned into locked bits, no valid range is left and
                // BitRangeStart reports -1.
                Assert.Equal(-1, box.BitRangeStart);

                box.Press(3);
                Assert.False(box.HasValidRange);
                // ClearBits removes the locks made from the old selection, so bit 3 can be pressed
                // again.
                box.ClearBits();
                box.Press(3);
                Assert.Equal(3, box.BitRangeStart);
            });
        }

        [Fact]
        public void InversedPutsBitSevenInTheFirstSlot()
        {
            WithBox((box, changes) =>
            {
                box.Inversed = true;
                box.Press(0);
                box.DragTo(2);
                // With Inversed set, slot 0 is bit 7 and slot 2 is bit 5. The range is stored
                // low-to-high, giving start 5 and end 7 even though the drag ran from 7 down to 5.
                Assert.Equal(5, box.BitRangeStart);
                Assert.Equal(7, box.BitRangeEnd);
            });
        }

        [Fact]
        public void RangeOutsideZeroToSevenOrReversedThrows()
        {
            WithBox((box, changes) =>
            {
                Assert.Throws<ApplicationException>(() => box.SetBitRange(5, 2));
                Assert.Throws<ApplicationException>(() => box.SetBitRange(0, 8));
                // Both rejected calls leave the box without a selection.
                Assert.False(box.HasValidRange);
            });
        }
    }
}
