/*
 * Entity for the LicenseData table: a GUID key, a required binary payload of unbounded length, and
 * its modification time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using IxtaVik;

namespace JalraRex.MasterDB;

[Table("LicenseData")]
public class LicenseData : ILicenseData
{
  [Key]
  public Guid Id { get; set; }

  [Required, MaxLength]
  public byte[] Data { get; set; }

  [Required]
  public DateTime ModifyDate { get; set; }
}
