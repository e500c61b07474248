/*
 * Keeps a growing list of items in a file, one fixed 16-byte record per item at offset 16 × index,
 * and raises WPF change notifications so a bound view can show it. The constructor replaces any
 * existing file and opens a buffered write stream and a separate read stream on it. Add and the
 * indexer setter write through the buffer, and the indexer getter flushes that buffer before
 * reading. Count is held only in memory, and enumeration reads each record back through the
 * indexer.
 */
using System;
using System.Resources;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows;

namespace ZWaveZnifferUI
{
    /// <summary>
    /// A collection that stores its items in a file.
    /// Each item is serialized to a 16 byte array
    /// and read back with the given deserializer.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class StorageCollection<T> : IList<T>, INotifyCollectionChanged, INotifyPropertyChanged, IDisposable
    {
        BinaryReader bReader;
        BufferedStream bsWriter;
        /// <summary>
        /// Number of records written since creation or the last Clear; records beyond it may still
        /// sit in the file but are not exposed.
        /// </summary>
        int mCount;
        /// <summary>
        /// Both functions work on exactly 16 bytes per item: the serializer must return at least 16
        /// bytes, since only the first 16 are written, and the deserializer always receives 16.
        /// </summary>
        Func<T, byte[]> mSerializer;
        Func<byte[], T> mDeserializer;

        public StorageCollection(string workingStoragePath, Func<T, byte[]> serializer, Func<byte[], T> deserializer)
        {
            // Deleting any old file lets CreateNew below succeed and keeps old records from being
            // read.
            if (File.Exists(workingStoragePath))
            {
                File.Delete(workingStoragePath);
            }
            // The writer opens first because it creates the file that the reader then opens;
            // FileShare.ReadWrite on both lets the two handles stay open together. The 2048-byte
            // buffer holds 128 records.
            bsWriter = new BufferedStream(new FileStream(workingStoragePath, FileMode.CreateNew, FileAccess.Write, FileShare.ReadWrite, 2048), 2048);
            bReader = new BinaryReader(new FileStream(workingStoragePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 2048));
            this.mSerializer = serializer;
            this.mDeserializer = deserializer;
        }

        #region IList<T> Members

        public T this[int index]
        {
            get
            {
                // Flushing first makes records still sitting in the write buffer visible to the
                // separate read handle.
                bsWriter.Flush();
                // Example: index 3 reads bytes 48 to 63; an index past the end of the file yields
                // fewer than 16 bytes and throws.
                bReader.BaseStream.Position = (16 * (index));
                byte[] nb = bReader.ReadBytes(16);
                if (nb.Length == 16)
                    return mDeserializer(nb);
                else throw new ApplicationException("reader failed");
            }
            set
            {
                // Overwrites a record in place; it neither changes Count nor raises any change
                // event.
                bsWriter.Seek(16 * (index), SeekOrigin.Begin);
                bsWriter.Write(mSerializer(value), 0, 16);
            }
        }

        #endregion

        #region INotifyCollectionChanged Event Handling
        [field: NonSerialized]
        private NotifyCollectionChangedEventHandler collectionChanged;
        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { collectionChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { collectionChanged -= value; }
        }

        [field: NonSerialized]
        private PropertyChangedEventHandler propertyChanged;
        public event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { propertyChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { propertyChanged -= value; }
        }
        #endregion

        #region OnCollectionChanged Events
        protected void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (this.collectionChanged != null) this.collectionChanged(this, e);
        }

        private void OnCollectionChanged(NotifyCollectionChangedAction action, object item, int index)
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(action, item, index));
        }

        private void OnCollectionChanged(NotifyCollectionChangedAction action, object item, int index, int oldIndex)
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(action, item, index, oldIndex));
        }

        /// <summary>
        /// The items go in as newItem and then oldItem, the order NotifyCollectionChangedEventArgs
        /// expects for a Replace.
        /// </summary>
        private void OnCollectionChanged(NotifyCollectionChangedAction action, object oldItem, object newItem, int index)
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(action, newItem, oldItem, index));
        }
        #endregion
        #region OnPropertyChanged Events

        protected void OnPropertyChanged(PropertyChangedEventArgs args)
        {
            if (this.propertyChanged != null) this.propertyChanged(this, args);
        }

        private void OnPropertyChanged(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }
        #endregion


        #region ICollection<T> Members

        public void Add(T item)
        {
            // Writes at the slot just past Count, so after Clear new items overwrite old records
            // from the start.
            bsWriter.Seek(16 * mCount, SeekOrigin.Begin);
            bsWriter.Write(mSerializer(item), 0, 16);
            this.mCount++;
            // "Item[]" is the property name WPF uses for indexer bindings, so bound indexers
            // refresh as well.
            OnPropertyChanged("Count");
            OnPropertyChanged("Item[]");

            // Example: on an empty collection the item is written to bytes 0 to 15, Count becomes
            // 1, and the Add event carries index 0.
            OnCollectionChanged(NotifyCollectionChangedAction.Add, item, mCount - 1);
        }

        /// <summary>
        /// Only resets the count; the file keeps its bytes and a Reset notification is raised.
        /// </summary>
        public void Clear()
        {
            this.mCount = 0;
            OnPropertyChanged("Count");
            OnPropertyChanged("Item[]");
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public bool Contains(T item)
        {
            throw new NotImplementedException();
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            throw new NotImplementedException();
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(T item)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region IEnumerable<T> Members

        public IEnumerator<T> GetEnumerator()
        {
            // Each step goes through the indexer, so every item costs a flush and a 16-byte file
            // read.
            for (int n = 0; n < mCount; n++)
            {
                yield return this[n];
            }
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            for (int n = 0; n < mCount; n++)
            {
                yield return this[n];
            }
        }
        #endregion

        #region IList<T> Members

        public int IndexOf(T item)
        {
            throw new NotImplementedException();
        }

        public void Insert(int index, T item)
        {
            throw new NotImplementedException();
        }

        public void RemoveAt(int index)
        {
            throw new NotImplementedException();
        }

        #endregion

        
        #region ICollection<T> Members

        public int Count
        {
            get { return this.mCount; }
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Closing the buffered writer flushes pending records before the file handle is
            // released.
            this.bsWriter.Close();
            this.bsWriter.Dispose();
            this.bReader.Close();
        }

        #endregion
    }
}
