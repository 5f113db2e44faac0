/*
 * Holds one cached online validation outcome that OnlineValidationManager stores and reloads
 * through the rnfern<OnlineValidationRequest> base. The JSON-named properties carry the response
 * text, machine, project, location and failure count. sgxkac formats these with the inherited
 * ptuvel, ptuvem, ptuven and ptuveo and passes the text to rnfeqg.kmejom. rrochy requires ptuvep
 * to equal a fresh sgxkac result, so changing any of those values without recomputing ptuvep fails
 * that check, while ptuvev tests the record's age against one of two lifetimes chosen by Response.
 */
using System;

namespace Iron.BarCode.Extensions;

[rnfero("OnlineValidation")]
[rnferp(true)]
internal class OnlineValidationRequest : rnfern<OnlineValidationRequest>
{
    /// <summary>
    /// Lifetimes in seconds added to ptuveo in ptuvev: one for records holding ValidResponse, the
    /// other for null or InvalidResponse.
    /// </summary>
    private static readonly int InvalidResponseLifetimeSeconds;

    private static readonly int ValidResponseLifetimeSeconds;

    /// <summary>
    /// rrochy's condition requires Response to equal one of these two strings.
    /// </summary>
    public static readonly string ValidResponse;

    public static readonly string InvalidResponse;

    private string _response;

    private string _machineId;

    private string _projectId;

    private string _location;

    private int? _numberOfConnectionsFailed;

    [Newtonsoft.Json.eoc("Response")]
    public string Response
    {
        get
        {
            return _response;
        }
        set
        {
            _response = value;
        }
    }

    [Newtonsoft.Json.eoc("MachineId")]
    public string MachineId
    {
        get
        {
            return _machineId;
        }
        set
        {
            _machineId = value;
        }
    }

    [Newtonsoft.Json.eoc("ProjectId")]
    public string ProjectId
    {
        get
        {
            return _projectId;
        }
        set
        {
            _projectId = value;
        }
    }

    [Newtonsoft.Json.eoc("Location")]
    public string Location
    {
        get
        {
            return _location;
        }
        set
        {
            _location = value;
        }
    }

    [Newtonsoft.Json.eoc("NumberOfConnectionsFailed")]
    public int? NumberOfConnectionsFailed
    {
        get
        {
            return _numberOfConnectionsFailed;
        }
        set
        {
            _numberOfConnectionsFailed = value;
        }
    }

    [Newtonsoft.Json.enx]
    public override bool rrochy
    {
        get
        {
            // The condition needs a non-empty key, Response, product name and ptuvep, a value in
            // ptuven, a ptuvep matching a freshly computed sgxkac, and Response equal to
            // ValidResponse or InvalidResponse; only then is the wpckdb(0) flag returned.
            if (!string.IsNullOrEmpty(ptuvel) && !string.IsNullOrEmpty(Response) && !string.IsNullOrEmpty(ptuvem) && ptuven.HasValue && !string.IsNullOrEmpty(ptuvep) && ptuvep == sgxkac() && (Response == ValidResponse || Response == InvalidResponse))
            {
                return rnfewk.wpckdb(0) != 0;
            }
            return rnfewk.wpckdb(1) != 0;
        }
    }

    [Newtonsoft.Json.enx]
    public override bool ptuvev
    {
        get
        {
            // Without ptuveo the age test does not apply. ValidResponse uses
            // ValidResponseLifetimeSeconds, null or InvalidResponse uses
            // InvalidResponseLifetimeSeconds, and any other text returns at once. Example: with
            // ptuveo at 12:00:00 and a lifetime of L seconds, the result switches branches once
            // UtcNow passes 12:00:00 plus L.
            if (ptuveo.HasValue)
            {
                if (Response != null && Response != InvalidResponse)
                {
                    if (!(Response != ValidResponse))
                    {
                        DateTime? dateTime = ptuveo?.AddSeconds(ValidResponseLifetimeSeconds);
                        if (!dateTime.HasValue || !(dateTime.GetValueOrDefault() < DateTime.UtcNow))
                        {
                            return rnfewk.wpckdb(1) != 0;
                        }
                        return rnfewk.wpckdb(0) != 0;
                    }
                    return rnfewk.wpckdb(0) != 0;
                }
                DateTime? dateTime2 = ptuveo?.AddSeconds(InvalidResponseLifetimeSeconds);
                if (!dateTime2.HasValue || !(dateTime2.GetValueOrDefault() < DateTime.UtcNow))
                {
                    return rnfewk.wpckdb(1) != 0;
                }
                return rnfewk.wpckdb(0) != 0;
            }
            return rnfewk.wpckdb(0) != 0;
        }
    }

    /// <summary>
    /// Leaves every field at its default.
    /// </summary>
    public OnlineValidationRequest()
    {
    }

    public OnlineValidationRequest(string securedApiKey, bool valid, string licenseContextName, DateTime timestamp, int? numberOfConnectionsFailed = null)
    {
        ptuvel = securedApiKey;
        Response = ((!valid) ? InvalidResponse : ValidResponse);
        ptuvem = licenseContextName;
        ptuven = timestamp;
        // ptuvep is computed here, after the key, Response, product name and timestamp are set.
        ptuvep = sgxkac();
        // A null count is not written, so NumberOfConnectionsFailed keeps its default.
        if (numberOfConnectionsFailed.HasValue)
        {
            NumberOfConnectionsFailed = numberOfConnectionsFailed;
        }
    }

    public override string sgxkac()
    {
        string text = rnfewj.wpckcy(57131);
        // As in the manager, the array size and slot indices come from rnfewk.wpckdb, so each
        // value's position in the format string is fixed by those indices, not by the assignment
        // order.
        object[] args = new object[rnfewk.wpckdb(19)];
        args[rnfewk.wpckdb(1)] = ptuvel;
        args[rnfewk.wpckdb(0)] = MachineId;
        args[rnfewk.wpckdb(2)] = ProjectId;
        args[rnfewk.wpckdb(4)] = Location;
        args[rnfewk.wpckdb(3)] = Response;
        args[rnfewk.wpckdb(57)] = ptuvem;
        args[rnfewk.wpckdb(65)] = ptuven;
        args[rnfewk.wpckdb(52)] = ptuveo;
        // string.Format renders a null argument as an empty string, so unset fields still produce
        // text to pass to kmejom.
        string target = string.Format(text, args);
        return rnfeqg.kmejom(target);
    }

    static OnlineValidationRequest()
    {
        // The lifetimes and response strings are resolved once, on first use of the class.
        InvalidResponseLifetimeSeconds = rnfewk.wpckdb(1069);
        ValidResponseLifetimeSeconds = rnfewk.wpckdb(1070);
        ValidResponse = rnfewj.wpckcy(57090);
        InvalidResponse = rnfewj.wpckcy(57095);
    }
}
