/*
 * Exposes one client record as typed properties over a TzClientDataRow. Each property reads or
 * writes one field of Row through its TzClientFilter or TzClientFrnFilter entry, and the base
 * class builds Row lazily through CreateRow. The constructors copy another record in through
 * Import, whose field list defaults to UpdFilter. Import adjusts that list when this record
 * already holds a dbID, so whether dbID is set before an import changes which fields are copied.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using IxtaVik;

namespace JalraRex.MasterDB;

[Table("Client")]
public class Client : DBRow
{
  /// <summary>
  /// Leaves Row unset; the first access to Row or to any property builds an empty TzClientDataRow
  /// through CreateRow.
  /// </summary>
  public Client() { }

  /// <summary>
  /// Copies in only the fields of UpdFilter from the other record through Import; a null argument
  /// leaves this record empty.
  /// </summary>
  public Client(DBRow row) : base(row) { }

  public Client(IxtaVik.TzDataRow row) : base(row) { }

  /// <summary>
  /// Supplies the concrete row type; DBRow calls it on the first access to Row and keeps the
  /// result.
  /// </summary>
  public override IxtaVik.TzDataRow CreateRow() => new IxtaVik.TzClientDataRow();

  /// <summary>
  /// Default import field list: the table's primary key fields plus dbID, used whenever Import gets
  /// no filter.
  /// </summary>
  public override IxtaVik.TzFilter UpdFilter => base.UpdFilter | TzClientFrnFilter.dbID;

  public override void Import(IxtaVik.TzDataRow row, IxtaVik.TzFilter? filter = null)
  {
    // Takes the caller's filter or the default; when the caller passes one, the adjustment below
    // applies to it as well.
    filter ??= UpdFilter;
    // dbID is read from this record's own row before anything is copied. A record that already has
    // a dbID and one that is still blank therefore import different field sets from the same
    // source.
    if (!string.IsNullOrEmpty(dbID))
    {
      // Combines the list with clientID and with dbID through the ^ operator before the copy. For
      // a record with a dbID, those two fields are handled differently from what the plain filter
      // lists.
      filter = filter ^ TzClientFilter.clientID ^ TzClientFrnFilter.dbID;
    }
    base.Import(row, filter);
  }

  /// <summary>
  /// Primary key for the mapped Client table, stored in the GUID field of Row.
  /// </summary>
  [Key]
  public Guid GUID
  {
    get => Row[TzClientFilter.GUID].GuidValue;
    set => Row[TzClientFilter.GUID].Value = value;
  }

  /// <summary>
  /// Its value decides, in Import, whether the field list is adjusted.
  /// </summary>
  [Required, StringLength(256)]
  public string dbID
  {
    get => Row[TzClientFrnFilter.dbID].StringTrimValue;
    set => Row[TzClientFrnFilter.dbID].Value = value;
  }

  public int clientID
  {
    get => Row[TzClientFilter.clientID].IntValue;
    set => Row[TzClientFilter.clientID].Value = value;
  }

  /// <summary>
  /// Like every string property here, reads return StringTrimValue while writes store the value as
  /// passed, so a value read back can differ from the one written.
  /// </summary>
  [Required, StringLength(10)]
  public string code
  {
    get => Row[TzClientFilter.code].StringTrimValue;
    set => Row[TzClientFilter.code].Value = value;
  }

  [Required, StringLength(35)]
  public string name
  {
    get => Row[TzClientFilter.name].StringTrimValue;
    set => Row[TzClientFilter.name].Value = value;
  }

  [Required, StringLength(35)]
  public string street
  {
    get => Row[TzClientFilter.street].StringTrimValue;
    set => Row[TzClientFilter.street].Value = value;
  }

  [Required, StringLength(35)]
  public string zip
  {
    get => Row[TzClientFilter.zip].StringTrimValue;
    set => Row[TzClientFilter.zip].Value = value;
  }

  [Required, StringLength(22)]
  public string city
  {
    get => Row[TzClientFilter.city].StringTrimValue;
    set => Row[TzClientFilter.city].Value = value;
  }

  [Required, StringLength(22)]
  public string telephone
  {
    get => Row[TzClientFilter.telephone].StringTrimValue;
    set => Row[TzClientFilter.telephone].Value = value;
  }

  [Required, StringLength(22)]
  public string person
  {
    get => Row[TzClientFilter.person].StringTrimValue;
    set => Row[TzClientFilter.person].Value = value;
  }

  [Required, StringLength(1024)]
  public string remarks
  {
    get => Row[TzClientFilter.remarks].StringTrimValue;
    set => Row[TzClientFilter.remarks].Value = value;
  }

  [Required, StringLength(20)]
  public string vatNumber
  {
    get => Row[TzClientFilter.vatNumber].StringTrimValue;
    set => Row[TzClientFilter.vatNumber].Value = value;
  }

  public bool vatRequired
  {
    get => Row[TzClientFilter.vatRequired].BooleanValue;
    set => Row[TzClientFilter.vatRequired].Value = value;
  }

  public bool vatSimplefied
  {
    get => Row[TzClientFilter.vatSimplefied].BooleanValue;
    set => Row[TzClientFilter.vatSimplefied].Value = value;
  }

  public bool vatAgreed
  {
    get => Row[TzClientFilter.vatAgreed].BooleanValue;
    set => Row[TzClientFilter.vatAgreed].Value = value;
  }

  public bool vatPaymentBased
  {
    get => Row[TzClientFilter.vatPaymentBased].BooleanValue;
    set => Row[TzClientFilter.vatPaymentBased].Value = value;
  }

  public bool isTemplate
  {
    get => Row[TzClientFilter.isTemplate].BooleanValue;
    set => Row[TzClientFilter.isTemplate].Value = value;
  }

  public DateTime backupTS
  {
    get => Row[TzClientFilter.backupTS].DateTimeValue;
    set => Row[TzClientFilter.backupTS].Value = value;
  }

  public DateTime lastTimestamp
  {
    get => Row[TzClientFilter.lastTimestamp].DateTimeValue;
    set => Row[TzClientFilter.lastTimestamp].Value = value;
  }

  public bool isKCSwissRounded
  {
    get => Row[TzClientFilter.isKCSwissRounded].BooleanValue;
    set => Row[TzClientFilter.isKCSwissRounded].Value = value;
  }

  public bool isVATSwissRounded
  {
    get => Row[TzClientFilter.isVATSwissRounded].BooleanValue;
    set => Row[TzClientFilter.isVATSwissRounded].Value = value;
  }

  public bool isDiscountSwissRounded
  {
    get => Row[TzClientFilter.isDiscountSwissRounded].BooleanValue;
    set => Row[TzClientFilter.isDiscountSwissRounded].Value = value;
  }

  [Required, StringLength(128)]
  public string version
  {
    get => Row[TzClientFilter.version].StringTrimValue;
    set => Row[TzClientFilter.version].Value = value;
  }

  public int userFID
  {
    get => Row[TzClientFilter.userFID].IntValue;
    set => Row[TzClientFilter.userFID].Value = value;
  }

  public DateTime modifyDate
  {
    get => Row[TzClientFilter.modifyDate].DateTimeValue;
    set => Row[TzClientFilter.modifyDate].Value = value;
  }

  public int xmlBackupState
  {
    get => Row[TzClientFilter.xmlBackupState].IntValue;
    set => Row[TzClientFilter.xmlBackupState].Value = value;
  }

  public DateTime creationDate
  {
    get => Row[TzClientFilter.creationDate].DateTimeValue;
    set => Row[TzClientFilter.creationDate].Value = value;
  }

  [Required, StringLength(128)]
  public string buildNumber
  {
    get => Row[TzClientFilter.buildNumber].StringTrimValue;
    set => Row[TzClientFilter.buildNumber].Value = value;
  }

  [Required, StringLength(128)]
  public string verificationVersion
  {
    get => Row[TzClientFilter.verificationVersion].StringTrimValue;
    set => Row[TzClientFilter.verificationVersion].Value = value;
  }

  [Required, StringLength(35)]
  public string tag
  {
    get => Row[TzClientFilter.tag].StringTrimValue;
    set => Row[TzClientFilter.tag].Value = value;
  }

  public bool incSalesInvFreeNum
  {
    get => Row[TzClientFilter.incSalesInvFreeNum].BooleanValue;
    set => Row[TzClientFilter.incSalesInvFreeNum].Value = value;
  }

  public bool incPurchaseInvFreeNum
  {
    get => Row[TzClientFilter.incPurchaseInvFreeNum].BooleanValue;
    set => Row[TzClientFilter.incPurchaseInvFreeNum].Value = value;
  }

  /// <summary>
  /// StringLength(32) only annotates the property; the setter itself stores whatever string it is
  /// given into Row.
  /// </summary>
  [Required, StringLength(32)]
  public string passKey
  {
    get => Row[TzClientFilter.passKey].StringTrimValue;
    set => Row[TzClientFilter.passKey].Value = value;
  }

  public bool usePassInAPI
  {
    get => Row[TzClientFilter.usePassInAPI].BooleanValue;
    set => Row[TzClientFilter.usePassInAPI].Value = value;
  }

  public bool showAllLastTransaction
  {
    get => Row[TzClientFilter.showAllLastTransaction].BooleanValue;
    set => Row[TzClientFilter.showAllLastTransaction].Value = value;
  }

  public bool autoCreateCCPosting
  {
    get => Row[TzClientFilter.autoCreateCCPosting].BooleanValue;
    set => Row[TzClientFilter.autoCreateCCPosting].Value = value;
  }

  public int dmsProvider
  {
    get => Row[TzClientFilter.dmsProvider].IntValue;
    set => Row[TzClientFilter.dmsProvider].Value = value;
  }

  /// <summary>
  /// To add a column, add a property keyed by its TzClientFilter entry. Import copies it only if
  /// the filter passed includes it, and by default that means UpdFilter must include it.
  /// </summary>
  public bool allowBookClosedFY
  {
    get => Row[TzClientFilter.allowBookClosedFY].BooleanValue;
    set => Row[TzClientFilter.allowBookClosedFY].Value = value;
  }
}
