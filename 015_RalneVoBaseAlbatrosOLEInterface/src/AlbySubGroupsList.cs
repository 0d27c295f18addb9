/*
 * Presents the subgroups of a group as an indexable, enumerable collection without caching the
 * subgroups themselves. Count is read once from the group's COM object (DispID 4) and cached. The
 * indexer builds a new AlbySubGroup on every access, and the enumerator walks indexes through it,
 * so each enumeration creates fresh wrappers that query COM again.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace RalneVo.Base.AlbatrosOLEInterface
{
    public sealed class AlbySubGroupsList : IEnumerable<AlbySubGroup>
    {
        /// <summary>
        /// Index starts at -1 so the first MoveNext lands on 0; Current throws
        /// InvalidOperationException before the first MoveNext and after MoveNext has returned
        /// false.
        /// </summary>
        public class AlbySubGroupsEnumerator : IEnumerator<AlbySubGroup>
        {
            private AlbySubGroupsList ownerSubGroupsExposer;
            private int currentAlbySubGroupIndex;
            internal AlbySubGroupsEnumerator (AlbySubGroupsList ownerSubGroupsExposer)
            {
                this.ownerSubGroupsExposer=ownerSubGroupsExposer;
                this.currentAlbySubGroupIndex=-1;
            }

            #region IEnumerator<AlbySubGroup> Members

            public bool MoveNext()
            {
                return (++currentAlbySubGroupIndex < ownerSubGroupsExposer.Count);
            }

            public AlbySubGroup Current
            {
                get
                {
                    if (currentAlbySubGroupIndex < 0 || currentAlbySubGroupIndex >= ownerSubGroupsExposer.Count)
                        throw new InvalidOperationException ();
                    return ownerSubGroupsExposer[(ushort)currentAlbySubGroupIndex];
                }
            }

            #endregion

            #region IEnumerator<AlbySubGroup> Members

            /// <summary>
            /// Calls through IEnumerator&lt;AlbySubGroup&gt; reach this explicit member rather than
            /// the public Current; both do the same bounds check and lookup.
            /// </summary>
            AlbySubGroup IEnumerator<AlbySubGroup>.Current
            {
                get
                {
                    if (currentAlbySubGroupIndex < 0 || currentAlbySubGroupIndex >= ownerSubGroupsExposer.Count)
                        throw new InvalidOperationException ();
                    return ownerSubGroupsExposer[(ushort)currentAlbySubGroupIndex];
                }
            }

            #endregion

            #region IEnumerator Members

            object System.Collections.IEnumerator.Current
            {
                get
                {
                    return Current;
                }
            }

            #endregion

            #region IEnumerator Members

            public void Reset()
            {
                this.currentAlbySubGroupIndex=-1;
            }

            #endregion
            #region IDisposable Members

            public void Dispose()
            {
            }

            #endregion
        }

        private AlbyGroup ownerAlbyGroup;

        /// <summary>
        /// -1 means not yet read from COM.
        /// </summary>
        private int count;

        internal AlbySubGroupsList(AlbyGroup ownerAlbyGroup)
        {
            this.ownerAlbyGroup=ownerAlbyGroup;
            this.count=-1;
        }

        public ushort Count
        {
            get
            {
                if (count == -1)
                {
                    object objCount=ownerAlbyGroup.GroupCOMOM.GetProperty(4);
                    count=Convert.ToInt32(objCount);
                }
                // The cast wraps values above 65535, e.g. a COM count of 65536 yields 0.
                return (ushort)count;
            }
        }

        public AlbySubGroup this[ushort subGroupIndex]
        {
            get
            {
                if (subGroupIndex >= this.Count)
                    throw new IndexOutOfRangeException ();
                // Not cached: two reads of the same index give two distinct wrappers.
                return new AlbySubGroup (ownerAlbyGroup, subGroupIndex);
            }
        }

        /// <summary>
        /// Compares with ==, so matching is ordinal and case-sensitive; returns the first match in
        /// index order, or null when none matches or Count is 0.
        /// </summary>
        public AlbySubGroup GetSubGroup (string subGroupName)
        {
            foreach (AlbySubGroup sg in this)
            {
                if (sg.Name == subGroupName)
                    return sg;
            }
            return null;
        }

        #region IEnumerable<AlbySubGroup> Members

        public IEnumerator<AlbySubGroup> GetEnumerator()
        {
            return new AlbySubGroupsList.AlbySubGroupsEnumerator(this);
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
