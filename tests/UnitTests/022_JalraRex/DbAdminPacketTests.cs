using System.Data;
using IxtaVik;
using JalraRex;

namespace UnitTests.JalraRex;

/// <summary>The database admin packets: what the server reads from a request and what its answer carries.</summary>
public class DbAdminPacketTests
{
    [Fact]
    public void RequestIsReadAndAnswerCarriesFieldsAndRows()
    {
        // The server reads the request from a table named after the packet class, with one row
        // whose columns are the packet's fields.
        var request = new TzQuery(TzCommand.GetDBClients);
        var table = request.DS.Tables.Add(nameof(DBClientsQueryData));
        table.Columns.Add("dbID", typeof(string));
        table.Rows.Add("DB_7");
        var packet = new DBClientsQueryData();

        Assert.Equal(TzCommandError.NoError, packet.ServerRead(request));
        Assert.Equal("DB_7", packet.dbID);

        var clients = new TzDataTable(TzTable.Client);
        packet.clients = [clients.NewRow(), clients.NewRow()];
        packet.err = TzCommandError.DatabaseNotFound;
        var answer = new TzQuery(TzCommand.GetDBClients);
        // The answer carries err in the packet row. The clients go into their own table, named
        // "DBClientsQueryData.clients", with one row per client.
        packet.ServerSend(answer);

        var back = new DBClientsQueryData();
        // A packet reads its own answer back, so both directions use one format.
        Assert.Equal(TzCommandError.NoError, back.ServerRead(answer));
        Assert.Equal(TzCommandError.DatabaseNotFound, back.err);
        Assert.Equal(2, back.clients.Count);
        Assert.Equal(2, answer.DS.Tables["DBClientsQueryData.clients"].Rows.Count);
    }

    [Fact]
    public void RequestWithoutPacketRowIsRefused()
    {
        var request = new TzQuery(TzCommand.GetDBInfo);
        request.DS.Tables.Add(nameof(ShrinkDBQueryData)).Columns.Add("dbID", typeof(string));
        // A packet table with no row and a request with no packet table both give
        // InvalidDataSetRecordCount.
        Assert.Equal(TzCommandError.InvalidDataSetRecordCount, new ShrinkDBQueryData().ServerRead(request));
        Assert.Equal(TzCommandError.InvalidDataSetRecordCount, new ShrinkDBQueryData().ServerRead(new TzQuery(TzCommand.GetDBInfo)));
    }
}
