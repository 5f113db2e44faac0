using Fusion.Inscribe.ArchiveBuilder.Common;
using Fusion.Inscribe.ArchiveBuilder.Helpers;
using Fusion.Inscribe.ArchiveBuilder.Models;
using Fusion.Inscribe.ArchiveBuilder.Models.BlobConfiguration;
using MongoDB.Bson;
using MongoDB.Driver;
using MongoDB.Driver.GridFS;

namespace Fusion.Inscribe.ArchiveBuilder.Services
{
    /// <summary>
    /// The one connection to the Inscribe MongoDB database. The connection string (stored encrypted) and
    /// the database name come from the ProgramData settings file, read again on each InitializeAsync and
    /// TryConnectAsync, so saved settings take effect on the next connect.
    /// </summary>
    public class MongoConnectionService
    {
        private static readonly TimeSpan ServerTimeout = TimeSpan.FromSeconds(5);
        private static readonly LoggerHelper _logHelper = LoggerHelper.Instance();

        private IMongoClient? _client;
        private IMongoDatabase? _database;

        private MongoConnectionService()
        {
        }

        public static MongoConnectionService Instance { get; } = new MongoConnectionService();

        /// <summary>
        /// Builds the client from the settings. Nothing is reached yet; a missing or unreadable
        /// connection string leaves the service unconnected.
        /// </summary>
        public Task InitializeAsync()
        {
            return Task.Run(() => CreateClient());
        }

        /// <summary>
        /// True when a client is set up and the server answers a ping within the timeout.
        /// </summary>
        public async Task<bool> IsConnectedAsync()
        {
            if (_database == null)
                return false;

            try
            {
                await _database.RunCommandAsync((Command<BsonDocument>)"{ ping: 1 }");
                return true;
            }
            catch (Exception ex)
            {
                _logHelper.LogDebug("MongoDB did not answer. Error in IsConnectedAsync Error message: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Reads the settings again, builds a new client and checks that the server answers.
        /// </summary>
        public async Task<bool> TryConnectAsync()
        {
            await InitializeAsync();
            return await IsConnectedAsync();
        }

        public bool IsConnectionStringConfigured()
        {
            try
            {
                return ConfigHelper.GetConnectionString().Succcess;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public IMongoClient GetClient()
        {
            return _client ?? throw new InvalidOperationException("MongoDB is not connected. Please check your settings.");
        }

        public GridFSBucket GetBucket()
        {
            return new GridFSBucket(GetDatabase());
        }

        public IMongoCollection<T> GetCollection<T>(string collectionName)
        {
            return GetDatabase().GetCollection<T>(collectionName);
        }

        public async Task EnsureCollectionExistsAsync(string collectionName)
        {
            var options = new ListCollectionNamesOptions { Filter = new BsonDocument("name", collectionName) };
            var names = await (await GetDatabase().ListCollectionNamesAsync(options)).ToListAsync();

            if (names.Count == 0)
                await GetDatabase().CreateCollectionAsync(collectionName);
        }

        public Task DeleteCollectionAsync(string collectionName)
        {
            return GetDatabase().DropCollectionAsync(collectionName);
        }

        /// <summary>
        /// The first document matching the filter (all when null) in the sort order (natural when null),
        /// or null.
        /// </summary>
        public async Task<T?> GetFirstOrDefaultAsync<T>(string collectionName, FilterDefinition<T>? filter, SortDefinition<T>? sort)
        {
            var find = GetCollection<T>(collectionName).Find(filter ?? Builders<T>.Filter.Empty);

            if (sort != null)
                find = find.Sort(sort);

            return await find.FirstOrDefaultAsync();
        }

        /// <summary>
        /// The V1 (SQL Server) connection string kept encrypted in ab_config, decrypted; null when it is
        /// not set or the database cannot be read.
        /// </summary>
        public async Task<string?> GetSQLConnectionStringAsync()
        {
            try
            {
                var config = await GetFirstOrDefaultAsync<ArchiveBuilderSQLConfigData>("ab_config", null, null);

                if (string.IsNullOrWhiteSpace(config?.sqlConnection))
                    return null;

                return EncryptionHelper.DecryptString(config.sqlConnection);
            }
            catch (Exception ex)
            {
                _logHelper.LogDebug("Error occurred when trying to read the sql config. Error in GetSQLConnectionStringAsync Error message: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// The type numbers of all blob mappings.
        /// </summary>
        public async Task<List<int>> GetAllBlobMappingType()
        {
            var mappings = await GetCollection<BlobTypeItem>("AB_Blob_Mappings").Find(Builders<BlobTypeItem>.Filter.Empty).ToListAsync();

            return mappings.Select(m => m.TypeNumber).ToList();
        }

        private IMongoDatabase GetDatabase()
        {
            return _database ?? throw new InvalidOperationException("MongoDB is not connected. Please check your settings.");
        }

        private void CreateClient()
        {
            _client = null;
            _database = null;

            try
            {
                var connectionString = ConfigHelper.GetConnectionString();

                if (!connectionString.Succcess)
                {
                    _logHelper.LogDebug("MongoDB is not configured: " + connectionString.ErrorMessage);
                    return;
                }

                var settings = MongoClientSettings.FromConnectionString(connectionString.ConnectionString);
                settings.ServerSelectionTimeout = ServerTimeout;
                settings.ConnectTimeout = ServerTimeout;

                var appSettings = ConfigHelper.LoadFromProgramData(Constants.cCompanyName, Constants.cApplicationName, Constants.cAppConfigFileName);
                var databaseName = ConfigHelper.GetAppSettingFromXml(appSettings, Constants.cInscribeDBName);

                _client = new MongoClient(settings);
                _database = _client.GetDatabase(string.IsNullOrWhiteSpace(databaseName) ? "Inscribe" : databaseName);
            }
            catch (Exception ex)
            {
                _logHelper.LogError(ex, "Exception occurred trying to set up the MongoDB client. Exception in CreateClient method.");
                _client = null;
                _database = null;
            }
        }
    }
}
