/*
 * Wraps a ListDataView in a user control that shows log rows with an input or output icon, a time
 * column and a data column. It offers copy, remove and clear, both from its own tool strip and
 * from a menu it can add to a host MenuStrip. The public properties pass straight through to the
 * inner list, so binding and colors are really set on the list. Auto-width columns are resized
 * whenever the list is resized, and copying relies on the icon order set up in the constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Pridevex.Framework.UI.Controls;
using Pridevex.Framework.UI.Properties;
using Pridevex.ZWave.Commands;


namespace Pridevex.Framework.UI.Views
{
   public partial class LogViewControl : UserControl
   {
      #region Class Constructor

      public LogViewControl()
      {
         InitializeComponent();

         // To prevent flickering when we change the size on the object.
         DoubleBuffered = true;

         // The order of images fixes the icon indexes: Input is 0 and Output is 1, matching
         // InputImageIndex and OutputImageIndex, so reordering them would swap the IN and OUT
         // labels in copied text.
         ImageList imgList = new ImageList();
         imgList.TransparentColor = Color.Magenta;
         imgList.Images.AddRange(new Image[2] { Resources.Input, Resources.Output });
         logView.SmallImageList = imgList;
      }

      #endregion

      #region Event Handles

      /// <summary>
      /// Splits the width left over after fixed-width columns evenly among the auto-width ones.
      /// Example: client width 651 with fixed columns of 32 and 102 leaves 517 for a single auto
      /// column. If the share falls below 75, each auto column still gets 75, so the columns can be
      /// wider than the visible area.
      /// </summary>
      private void listView1_Resize(object sender, EventArgs e)
      {
         int columnWidth = 0;
         int noOfAutoSize = 0;
         foreach (ItemColumn column in ItemColumns)
         {
            if (column.AutoWidth)
               noOfAutoSize++;
            else
               columnWidth += column.Width;
         }
         // With no auto-width columns nothing is resized, which also avoids a division by zero.
         if (noOfAutoSize > 0)
         {
            int result = (logView.ClientSize.Width - columnWidth) / noOfAutoSize;
            if (result < 75)
               result = 75;

            foreach (ColumnHeader item in logView.Columns)
            {
               // Only headers whose Tag holds an ItemColumn are touched; any other header keeps
               // its width.
               if (item.Tag as ItemColumn != null)
               {
                  ItemColumn columnDef = (ItemColumn)item.Tag;
                  if (columnDef.AutoWidth)
                  {                   
                     item.Width = result;
                  }
               }
            }
         }
      }

      #endregion

      #region Exports That Can Effect View

      public new IBindingList DataSource 
      { 
         get { return logView.DataSource; }
         set { logView.DataSource = value; }
      }

      public List<ItemColumn> ItemColumns 
      {
         get { return logView.ItemColumns; }
      }

      /// <summary>
      /// Fixed index of the Input image in the list built by the constructor.
      /// </summary>
      public int InputImageIndex
      {
         get { return 0; }
      }

      public int OutputImageIndex
      {
         get { return 1; }
      }

      public bool AutoScrollItems
      {
         get { return logView.AutoScrollItems; }
         set { logView.AutoScrollItems = value; }
      }

      public new Color BkColor
      {
         get { return logView.BkColor; }
         set { logView.BkColor = value; }
      }

      public Color AlternativeBkColor
      {
         get { return logView.AlternativeBkColor; }
         set { logView.AlternativeBkColor = value; }
      }

      #endregion

      #region Tools Strip Events

      private void btnCopy_Click(object sender, EventArgs e)
      {
         // Above 10000 selected rows the user must confirm first; choosing Cancel ends the copy.
         if (logView.SelectedItems.Count > 10000)
         {
            if (MessageBox.Show(Resources.msgLogViewTooManyItems, Resources.captionLogView, MessageBoxButtons.OKCancel) != DialogResult.OK)
               return;
         }

         if (   logView.Items != null
             && logView.Items.Count > 0
             && logView.SelectedItems != null
             && logView.SelectedItems.Count > 0)
         {
            StringBuilder sb = new StringBuilder();

            // Each row becomes one line: IN when its icon index is 0 and OUT for any other index,
            // then a tab and the text of each sub-item from 1 up to the ItemColumns count minus
            // one. N/A is written where a sub-item is missing, so every line has the same number
            // of fields.
            foreach (ListViewItem item in logView.SelectedItems)
            {
               if (item.ImageIndex == InputImageIndex)
                  sb.Append("IN");
               else
                  sb.Append("OUT");

               for (int i = 1;
                        i < ItemColumns.Count;
                        i++)
               {
                  sb.Append('\t');
                  sb.Append(item.SubItems.Count > i && item.SubItems[i] != null ? item.SubItems[i].Text : "N/A");
               }
               sb.Append(Environment.NewLine);
            }

            Clipboard.SetText(sb.ToString());
         }
      }

      private void btnClear_Click(object sender, EventArgs e)
      {
         // The confirmation is only shown when there is something to clear.
         if (logView.Items.Count > 0)
         {
            if (MessageBox.Show(Resources.msgLogViewClear, Resources.captionLogView, MessageBoxButtons.OKCancel) != DialogResult.OK)
               return;

            logView.ClearItems();
         }
      }

      private void btnRemove_Click(object sender, EventArgs e)
      {
         if (logView.SelectedItems != null && logView.SelectedItems.Count > 0)
         {
            // Asks once for the whole selection; Cancel leaves every item in place.
            if (MessageBox.Show(Resources.msgLogViewRemoveSelected, Resources.captionLogView, MessageBoxButtons.OKCancel) != DialogResult.OK)
               return;

            foreach (ListViewItem item in logView.SelectedItems)
            {
               logView.RemoveItem(item);
            }
         }
      }

      #endregion

      #region Menu Handle

      /// <summary>
      /// Register this UI component's events its corresponding buttons into
      /// the menu strip.
      /// </summary>
      /// <param name="mainMenu">The menu that this UI componenet adds the menu
      /// its corresponding events to.</param>
      public void RegisterMenu(MenuStrip mainMenu)
      {
         // Reuses a top-level menu whose text matches the log-view caption, or adds one. Its
         // drop-down is emptied first, so calling this again does not duplicate the entries.
         ToolStripMenuItem menu = null;
         foreach (ToolStripItem item in mainMenu.Items)
         {
            if (item is ToolStripMenuItem && item.Text == Resources.menuLogView)
            {
               menu = item as ToolStripMenuItem;
               break;
            }
         }

         if (menu == null)
         {
            menu      = new ToolStripMenuItem() ;
            menu.Text = Resources.menuLogView;
            mainMenu.Items.Add(menu);
         }

         menu.DropDownItems.Clear();

         // The menu items take text, tooltip and image from the tool strip buttons and call the
         // same handlers, so both act alike.
         ToolStripItem copyMI = CreateAsToolStripButton(btnCopy);
         copyMI.Click += new EventHandler(btnCopy_Click);
         ToolStripItem removeMI = CreateAsToolStripButton(btnRemove);
         removeMI.Click += new EventHandler(btnRemove_Click);
         ToolStripItem clearMI = CreateAsToolStripButton(btnClear);
         clearMI.Click += new EventHandler(btnClear_Click);

         menu.DropDownItems.AddRange(new ToolStripItem[] { copyMI, removeMI, clearMI });
      }

      /// <summary>
      /// Create a menu type button from a ToolStrip button.
      /// </summary>
      /// <param name="btn">The button that the menu equivalent item is made
      /// from.</param>
      /// <returns>The menu type item.</returns>
      private ToolStripItem CreateAsToolStripButton(ToolStripButton btn)
      {
         // Builds a new item on each call; the click handler is attached by the caller, not here.
         ToolStripItem item   = new ToolStripMenuItem();
         item.Text            = btn.Text;
         item.ToolTipText     = btn.ToolTipText;
         item.Image           = btn.Image;

         return item;
      }

      #endregion
   }
}
