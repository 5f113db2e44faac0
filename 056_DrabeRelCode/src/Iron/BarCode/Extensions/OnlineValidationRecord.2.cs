/*
 * Holds the outcome of one online license check as a JSON cache record, with a checksum over its
 * fields that IsValid recomputes on every read. The constructor maps a boolean machine check onto
 * one of two response strings. It computes Checksum last, after setting LicenseKey, Response,
 * ProductName and Timestamp. Assigning a checksummed field afterwards, such as MachineId or
 * LastValidated, leaves the stored checksum out of date until it is recomputed. IsExpired gives
 * the two responses separate lifetimes, counted from LastValidated.
 */
namespace Iron.BarCode.Extensions;

/// <summary>
/// Cached result of an online license validation.
/// </summary>
[CacheModule("OnlineValidation")]
[CacheEnabled(true)]
internal class OnlineValidationRecord : CachedRecord<OnlineValidationRecord>
{
    private string _response;
    private string _machineId;
    private string _projectId;
    private string _location;
    /// <summary>
    /// This count is not among the values ComputeChecksum formats, so changing it never affects
    /// IsValid.
    /// </summary>
    private System.Nullable<System.Int32> _numberOfConnectionsFailed;

    [Newtonsoft.Json.JsonProperty("Response")]
    public string Response { get => _response; set => _response = value; }
    [Newtonsoft.Json.JsonProperty("MachineId")]
    public string MachineId { get => _machineId; set => _machineId = value; }
    [Newtonsoft.Json.JsonProperty("ProjectId")]
    public string ProjectId { get => _projectId; set => _projectId = value; }
    [Newtonsoft.Json.JsonProperty("Location")]
    public string Location { get => _location; set => _location = value; }
    [Newtonsoft.Json.JsonProperty("NumberOfConnectionsFailed")]
    public System.Nullable<System.Int32> NumberOfConnectionsFailed { get => _numberOfConnectionsFailed; set => _numberOfConnectionsFailed = value; }

    [Newtonsoft.Json.JsonIgnore]
    public override bool IsValid
    {
        get
        {
            // Key, response, product name, timestamp and checksum must all be present, and the
            // checksum must equal a fresh computation. If any is missing or the checksum differs,
            // the NumberTable entry 1 value is returned.
            if (!string.IsNullOrEmpty(LicenseKey) && !string.IsNullOrEmpty(Response) && !string.IsNullOrEmpty(ProductName)) if (Timestamp.HasValue && !string.IsNullOrEmpty(Checksum) && Checksum == ComputeChecksum())
                {
                    // ValidResponse returns the entry 0 value. Any other response returns whether
                    // it equals InvalidResponse.
                    if (!(Response == ValidResponse))
                        return Response == InvalidResponse;
                    return NumberTable.GetInt(0) != 0;
                }
            return NumberTable.GetInt(1) != 0;
        }
    }

    [Newtonsoft.Json.JsonIgnore]
    public override bool IsExpired
    {
        get
        {
            // A record with no LastValidated falls through to the entry 0 value at the end.
            System.Nullable<System.DateTime> a = LastValidated;
            if (a.HasValue)
            {
                System.DateTime b;
                System.Nullable<System.DateTime> c, d;
                // A null Response is handled like InvalidResponse and given the invalid lifetime.
                // A non-null response that matches neither string returns without any time check.
                if ((object)Response != null && !(Response == InvalidResponse))
                {
                    if (!(Response != ValidResponse))
                    {
                        c = LastValidated;
                        System.Nullable<System.DateTime> f;
                        if (!c.HasValue)
                        {
                            d = default;
                            f = d;
                        }
                        else f = new System.Nullable<System.DateTime>(c.GetValueOrDefault().AddSeconds(ValidLifetimeSeconds));
                        a = f;
                        // The deadline is compared against UtcNow, so LastValidated must be stored
                        // in UTC. For example, a value of 10:00 UTC with a 3600-second lifetime
                        // expires after 11:00 UTC.
                        b = System.DateTime.UtcNow;
                        if (!a.HasValue) return NumberTable.GetInt(1) != 0;
                        return a.GetValueOrDefault() < b;
                    }
                    return NumberTable.GetInt(0) != 0;
                }
                c = LastValidated;
                System.Nullable<System.DateTime> g;
                if (!c.HasValue)
                {
                    d = default;
                    g = d;
                }
                else g = new System.Nullable<System.DateTime>(c.GetValueOrDefault().AddSeconds(InvalidLifetimeSeconds));
                a = g;
                b = System.DateTime.UtcNow;
                if (!a.HasValue) return NumberTable.GetInt(1) != 0;
                return a.GetValueOrDefault() < b;
            }
            return NumberTable.GetInt(0) != 0;
        }
    }

    public OnlineValidationRecord()
    {
    }

    /// <param name="key">The license key.</param>
    /// <param name="machineIdValid">Whether the online check accepted the machine.</param>
    /// <param name="productName">The product name.</param>
    /// <param name="timestamp">Time of the check.</param>
    /// <param name="numberOfConnectionsFailed">Number of failed connection attempts.</param>
    public OnlineValidationRecord(string key, bool machineIdValid, string productName, System.DateTime timestamp,
        System.Nullable<System.Int32> numberOfConnectionsFailed = default(System.Nullable<System.Int32>))
    {
        LicenseKey = key;
        // MachineId, ProjectId and Location are not set here, so they enter the checksum as null.
        Response = machineIdValid ? ValidResponse : InvalidResponse;
        ProductName = productName;
        Timestamp = new System.Nullable<System.DateTime>(timestamp);
        // The checksum must come after the fields above are assigned, because it hashes their
        // current values.
        Checksum = ComputeChecksum();

        if (numberOfConnectionsFailed.HasValue) NumberOfConnectionsFailed = numberOfConnectionsFailed;
    }

    public override string ComputeChecksum()
    {
        // Fields are placed into slots chosen by NumberTable indexes and combined through the
        // StringTable format. string.Format uses the current culture here, so the date values
        // render, and therefore hash, according to that culture.
        System.String format = StringTable.Get(50136);
        System.Object[] values = new object[NumberTable.GetInt(19)];
        values[NumberTable.GetInt(1)] = LicenseKey;
        values[NumberTable.GetInt(0)] = MachineId;
        values[NumberTable.GetInt(2)] = ProjectId;
        values[NumberTable.GetInt(4)] = Location;
        values[NumberTable.GetInt(3)] = Response;
        values[NumberTable.GetInt(47)] = ProductName;
        values[NumberTable.GetInt(46)] = Timestamp;
        values[NumberTable.GetInt(45)] = LastValidated;
        System.String text = string.Format(format, values);
        return Hashing.ComputeHash(text);
    }

    /// <summary>
    /// Both lifetimes are read once, when the type is initialised.
    /// </summary>
    private static readonly int InvalidLifetimeSeconds = NumberTable.GetInt(1076);
    private static readonly int ValidLifetimeSeconds = NumberTable.GetInt(1077);
    /// <summary>
    /// The constructor, IsValid and IsExpired all compare Response against these exact strings.
    /// </summary>
    public static readonly string ValidResponse = StringTable.Get(49735);
    public static readonly string InvalidResponse = StringTable.Get(49738);
}
