using System.Collections.Generic;
using System;

/// <summary>
/// Reading a missing column gives null instead of throwing; writing one adds it.
/// </summary>
public class DataRow : Dictionary<string,object> {
  public object this[string column] {
    // Implements an indexer, to mimic the behaviour of the DataRow class of the .NET Framework
    get {
      if(ContainsKey(column) == true)
        return base[column];
      else
        return null;
    }
    set {
      if(ContainsKey(column) == true)
        base[column] = value;
      else
        Add(column, value);
    }
  }
  

}   

public class DataTable 
{
    public List<string> Columns { get; set; }
    public List<DataRow> Rows{ get; set; }
    /// <summary>
    /// An index outside Rows throws.
    /// </summary>
    public DataRow this[int row] { 
      // Implements an indexer, that permit to get a Row by its index
      get { return Rows[row]; }
    }

    public DataTable()
    {
        Columns = new List<string>();
        Rows = new List<DataRow>();

    }

    /// <summary>
    /// Values map to Columns by position, so Columns must be filled first. A count mismatch throws
    /// before the row is added.
    /// </summary>
    public void AddRow(object[] values)
    {
        if (values.Length != Columns.Count)
        {
            throw new IndexOutOfRangeException("The number of values in the row must match the number of column");
        }
        DataRow row = new DataRow();
        for (int i = 0; i < values.Length; i++)
        {
            row[Columns[i]] = values[i];
        }
        Rows.Add(row);
    }
}
