using System.Data;
using IxtaVik;
using TelbeNix;

namespace UnitTests.JalraRex;

/// <summary>The import template that a client sends with its import request (the request's JSON object).</summary>
public class ImportSettingsTests
{
    [Fact]
    public void SentChoicesReplaceTheDefaultsAndTheImportKeepsItsTableFilter()
    {
        var request = new DataSet();
        request.AddObject(new TzCustomImportSettings { ImportKind = TzImportKind.FullClient, DBStorage = "Sales(SQL1)", withConfirmation = false, ignoreErrors = true });
        // These are the defaults. The sent false replaces withConfirmation, and TableFilter, which
        // is not sent, must survive.
        var settings = new TzImportSettings { TableFilter = TzFilter.DefTableFilter, withConfirmation = true };

        // ToSettings writes the sent choices into the given settings object instead of building a
        // new one.
        request.GetObject<TzCustomImportSettings>().ToSettings(settings);

        Assert.Equal(TzImportKind.FullClient, settings.ImportKind);
        Assert.Equal("Sales(SQL1)", settings.DBStorage);
        Assert.False(settings.withConfirmation);
        Assert.True(settings.ignoreErrors);
        Assert.NotNull(settings.TableFilter);
    }
}
