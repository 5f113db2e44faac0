namespace Obbenix.Fa.BuildingBlocks.Application.Storage;

/// <summary>
/// Settings of the attachments API (Api/Attachments/AttachmentController). The controller takes
/// them but reads no value yet.
/// </summary>
public class AttachmentSettings;
