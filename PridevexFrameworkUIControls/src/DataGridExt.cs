/*
 * Callbacks that map a list of data objects to an image index or display text.
 */
using System;
using System.Collections.Generic;

namespace Pridevex.Framework.UI.Controls
{
   public delegate Int32 GetImageIndexHandler(List<Object> dataObjects);
   public delegate String GetTextHandler(List<Object> dataObjects);
}
