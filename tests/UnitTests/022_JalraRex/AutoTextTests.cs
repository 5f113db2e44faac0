using IxtaVik;
using UnitTests.ModulesServer;

namespace UnitTests.JalraRex;

/// <summary>The auto texts of a client, as the host's legacy server keeps them for its users.</summary>
[Collection(ModulesHost.Collection)]
public class AutoTextTests(ModulesHost host)
{
    [Fact]
    public async Task A_user_without_the_right_to_change_the_system_setup_cannot_delete_auto_texts()
    {
        // A user session of the host's legacy server with no user's rights (see FieldTypesTests).
        using var session = (global::JalraRex.TzNetClient)host.LegacyServer.CreateNetClient();
        session.IsSysLogin = false;

        // The auto texts to delete, by their key, as the client sends them.
        using var query = new TzQuery(TzCommand.DeleteAutoText);
        var texts = query.DS.Tables.Add("AutoText");
        texts.Columns.Add("autoTextID", typeof(int));
        texts.Rows.Add(7);

        // Refused like Save and CopyTo, before the remover reaches the database.
        using TzQuery answer = await ((INetClient)session).TaskQuery(query);
        Assert.Equal(TzCommandError.tzNotAuthorized, answer.Result);
    }
}
