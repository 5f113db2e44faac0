using System;
using IxtaVik;

namespace JalraRex.MasterDB;

/// <summary>
/// Base for entities whose values live in a TzDataRow instead of fields.
/// </summary>
public abstract class DBRow
{
  protected TzDataRow _row;

  public abstract TzDataRow CreateRow();

  /// <summary>
  /// The row is created on first access, so Row is never null.
  /// </summary>
  public TzDataRow Row => _row ??= CreateRow();

  public TzDataRow RowCopy => new(Row, false);

  /// <summary>
  /// A copy whose identity is cleared, -1 for integer keys and Guid.Empty otherwise, so it can be
  /// stored as a new record.
  /// </summary>
  public TzDataRow RowCopyNew
  {
    get
    {
      TzDataRow row = RowCopy;
      if (row.IsInt)
      {
        row.ID = -1;
      }
      else
      {
        row.Guid = Guid.Empty;
      }
      return row;
    }
  }

  /// <summary>
  /// The default import filter covers only the primary key fields. A filter is a list of fields,
  /// not a column nor a navigation of the entity.
  /// </summary>
  [System.ComponentModel.DataAnnotations.Schema.NotMapped]
  public virtual TzFilter UpdFilter => TzFilter.EmptyFilter | Row.TableInfo.FilterPrimary.All;

  public DBRow() { }

  /// <summary>
  /// A null source leaves the row empty instead of throwing.
  /// </summary>
  public DBRow(System.Data.DataRow row)
  {
    if (row != null)
    {
      Import(new TzDataRow(row));
    }
  }

  public DBRow(TzDataRow row)
  {
    if (row != null)
    {
      Import(row);
    }
  }

  public DBRow(DBRow row)
  {
    if (row != null)
    {
      Import(row);
    }
  }

  /// <summary>
  /// Übernimmt die Daten aus der Zeile row.
  /// </summary>
  /// <param name="row">Zeile mit neuen Inhalten.</param>
  /// <param name="filter">Nur die angegebenen Inhalte sollen übertragen werden.</param>
  public virtual void Import(TzDataRow row, TzFilter? filter = null)
  {
    if (row == null)
    {
      // Unlike the constructors, a direct Import rejects a null row.
      throw new ArgumentNullException();
    }
    filter ??= UpdFilter;
    Row.Import(row, filter);
  }

  public virtual void Import(DBRow row, TzFilter? filter = null) => Import(row.Row, filter);
}
