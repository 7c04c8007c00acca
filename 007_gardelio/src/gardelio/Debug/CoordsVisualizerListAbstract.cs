/*
 * Maps a list of coordinate-mapper items onto grid rows. Subclasses supply the columns and
 * per-cell reads and writes through the abstract members. The base class supplies row access by
 * index and the row count from the wrapped list.
 */
using System;
using System.Collections.Generic;

namespace gardelio.Debug
{
    abstract class CoordsVisualizerListAbstract<T> : gardelio.XtraGridHelper.IContainer2CoordsMapper
        where T: gardelio.XtraGridHelper.IContainer2CoordsMapper
    {
        /// <summary>
        /// The caller's list is stored by reference, not copied, so the indexer and RecordCount
        /// reflect any later changes the caller makes to it.
        /// </summary>
        List<T> masterList;
        public abstract int ColumnCount
        {
            get;
        }
        public abstract string GetColumnName(int colIndex);        
        public abstract object GetData(int rowIndex, int colIndex);
        public abstract void SetData(Object obj, int rowIndex, int colIndex);
        public T this[int index]
        {
            get { return masterList[index]; }
        }

        public CoordsVisualizerListAbstract(List<T> masterList)
        {
            this.masterList = masterList;
        }
        public int RecordCount
        {
            get { return masterList.Count; }
        }
    }    
}
