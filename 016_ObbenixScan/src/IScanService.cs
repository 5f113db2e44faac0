/*
 * Defines the ESR check result codes, where OK is zero and each failure code counts upward from
 * it, plus a scan contract with separate cancellation.
 */
namespace Obbenix.Scan;

public enum ESRCheckResult
{
    OK = 0,
    ESR_INVALID_PAYSLIP_CODE,
    CHECK_DIGIT_INVALID_REFERENCE_NUM,
    ESR_INVALID_REFERENCE_NUM,
    CHECK_DIGIT_INVALID_PARTY_NUM,
    CHECK_DIGIT_INVALID_AMOUNT
}

public interface IScanService
{
    public Task<ScanResponse> Scan(ScanRequest scanRequest);
    public void Cancel();
}
