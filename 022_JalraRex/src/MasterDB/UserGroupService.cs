using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using System.Collections.Concurrent;
using Obbenix.Fa.Legacy.Types.Shared;
using IxtaVik;

namespace JalraRex.MasterDB
{
	/// <summary>
	/// Service class for managing user groups in the OBBENIX system.
	/// Handles CRUD operations for user groups and manages caching for improved performance.
	/// </summary>
	public class UserGroupService
	{			
		/// <summary>
		/// Constructor - initializes user group service
		/// </summary>
		/// <param name="userService">User account service for dependency</param>
		/// <param name="serviceProvider">Service provider for dependency injection</param>
		public UserGroupService(UserAccountService userService, IServiceProvider serviceProvider)
		{
			this.userService = userService;
			_serviceProvider = serviceProvider;
		}

		/// <summary>
		/// Initializes the cache with all user groups from the database
		/// </summary>
		/// <param name="db">Database context for querying user groups</param>
		private void InitCache(UserAccessContext db)
		{
			// Drops name entries so that only groups loaded by this call remain in the lookup.
			dictGroupsCache.Clear();
			listGroupsCache = [.. db.UserGroup];
			foreach (UserGroup ug in listGroupsCache)
			{
				// Admin groups must always carry full admin rights; any stored deviation is
				// corrected and saved here, one save per corrected group, while the cache is being
				// built.
				if (ug.IsAdmin && !ug.sar.EqualNoCase(adminSARString))
				{
					ug.sar = adminSARString;
					db.Entry(ug).State = EntityState.Modified;
					db.SaveChanges();
				}
				// TryAdd keeps the first group when two rows share a name, so a duplicate never
				// throws.
				dictGroupsCache.TryAdd(ug.name, ug);
			}
		}
		#region usergroup crud

		/// <summary>
		/// Retrieves all user groups from the database or cache if available
		/// </summary>
		/// <returns>List of all user groups</returns>
		public List<UserGroup> GetUserGroups()
		{
			lock (syncGroups)
			{
				// A null list means the cache is cold; it is loaded once under the lock and then
				// served from memory.
				if (listGroupsCache == null)
				{
					dictGroupsCache.Clear();
					using var scope = _serviceProvider.CreateScope();
					using var db = scope.ServiceProvider.GetRequiredService<UserAccessContext>();
					InitCache(db);
					// InitCache already filled the lookup, so these TryAdd calls find every name
					// present and change nothing.
					foreach (UserGroup ug in listGroupsCache)
					{
						dictGroupsCache.TryAdd(ug.name, ug);
					}
				}
				// Callers get copies, so changes they make never reach the cached instances until
				// saved.
				List<UserGroup> list = new(listGroupsCache.Count);
				foreach (UserGroup ug in listGroupsCache)
				{
					list.Add(new UserGroup(ug));
				}
				return list;
			}
		}

		/// <summary>
		/// Retrieves a user group by name from the database or cache if available
		/// </summary>
		/// <param name="userGroupName">Name of the user group to retrieve</param>
		/// <param name="onlyCache">If true, only returns from cache and won't query the database</param>
		/// <returns>UserGroup object if found, otherwise null</returns>
		public UserGroup? GetUserGroup(string userGroupName, bool onlyCache = false, bool useCache = true)
		{			
			if (string.IsNullOrEmpty(userGroupName))
			{
				throw new ArgumentNullException(nameof(userGroupName));
			}
			UserGroup? ug = null;
			if (useCache)
			{
				lock (syncGroups)
				{
					// A hit returns a copy; a null entry yields null without going to the
					// database.
					if (dictGroupsCache.ContainsKey(userGroupName))
					{ // Check the state of the item from the cache
						ug = dictGroupsCache[userGroupName];
						return ug == null ? null : new UserGroup(ug);
					}
					// With onlyCache set, a miss ends here and the database is never queried.
					if (onlyCache)
					{
						return null;
					}
				}				
			}
			// The query runs outside the lock so a slow database call never blocks other cache
			// readers.
			using (var scope = _serviceProvider.CreateScope())
			using (var db = scope.ServiceProvider.GetRequiredService<UserAccessContext>())
			{
				ug = GetUserGroup(db, userGroupName);
			}
			if (ug != null)
			{
				lock (syncGroups)
				{ // Update cache or add entry
					if (dictGroupsCache.ContainsKey(userGroupName))
					{
						dictGroupsCache[userGroupName] = ug;
					}
					else
					{
						dictGroupsCache.TryAdd(userGroupName, ug);
					}
				}
				// The cache keeps the loaded instance and the caller gets a copy of it.
				ug = new UserGroup(ug);
			}
			return ug;
		}

		/// <summary>
		/// Creates a new user group in the database
		/// </summary>
		/// <param name="userGroup">The user group to create</param>
		/// <returns>0 if successful, or an error code if the group already exists</returns>
		public TzCommandError NewUserGroup(UserGroup userGroup)
		{
			if (userGroup == null)
			{
				throw new ArgumentNullException(nameof(userGroup));
			}
			if (string.IsNullOrEmpty(userGroup.name))
			{
				throw new ArgumentNullException(nameof(userGroup.name));
			}
			using (var scope = _serviceProvider.CreateScope())
			using (var db = scope.ServiceProvider.GetRequiredService<UserAccessContext>())
			{
				// The existence check can go through the cache, so a group added to the database
				// by another process may not be seen here.
				UserGroup? ugnew = GetUserGroup(userGroup.name, onlyCache: false, useCache: true);
				if (ugnew != null)
				{
					return TzCommandError.UserGroupExists;
				}
				db.UserGroup.Add(userGroup); // Add the new user group to database
				db.SaveChanges();
				// Reloading reads back values the database filled in, which are then copied into
				// the caller's object.
				ugnew = db.UserGroup.Find(userGroup.name);
				if (ugnew == null)
				{
					throw new Exception($"UserGroup '{userGroup.name}' not exists");					
				}
				lock (syncGroups)
				{
					userGroup.Import(ugnew);
					// When the list is cold it will be reloaded later, so only the database needs
					// the new row.
					if (listGroupsCache != null)
					{ // Update cache
						ugnew = new UserGroup(ugnew);
						listGroupsCache.Add(ugnew);
						dictGroupsCache.TryAdd(userGroup.name, ugnew);
					}
				}
				return 0;
			}
		}

		/// <summary>
		/// Updates an existing user group in the database using a filter to specify which properties to save
		/// </summary>
		/// <param name="userGroup">User group object that needs to be updated</param>
		/// <param name="updFilter">Filter for the columns that should be updated (default: all except keys)</param>
		public void SaveUserGroup(UserGroup userGroup, TzFilter? updFilter = default)
		{
			if (userGroup == null)
			{
				throw new ArgumentNullException(nameof(userGroup));
			}
			if (string.IsNullOrEmpty(userGroup.name))
			{
				throw new ArgumentNullException(nameof(userGroup.name));
			}
			if (updFilter == default(TzFilter))
			{
				// Without a filter every column is written except the key; for example, a changed
				// name is never saved through this path.
				updFilter = TzTableProvider.Instance[TzTable.UserGroup].FilterPrimary.All ^ TzUserGroupFilter.None; // all except key
			}
			else
			{
				// The key is always included so the row can be matched.
				updFilter |= TzUserGroupFilter.Key; // add key
			}
			// Taken before the admin rule below, so rights are refreshed for accounts only when
			// the caller asked for the rights column itself.
			bool resetSar = updFilter.Contains(TzUserGroupFilter.Sar);
			// Admin groups get admin rights forced in and the column added to the filter, whatever
			// the caller sent.
			if (userGroup.IsAdmin && !userGroup.sar.EqualNoCase(adminSARString))
			{
				userGroup.sar = adminSARString;
				updFilter |= TzUserGroupFilter.Sar;
			}
			userGroup.syncTime = DateTime.Now.SqlDateTime();
			using (var scope = _serviceProvider.CreateScope())
			using (var db = scope.ServiceProvider.GetRequiredService<UserAccessContext>())
			{
				// The cache is consulted first and the database on a miss, so saving throws only
				// when the group does not exist.
				UserGroup? dbug = GetUserGroup(userGroup.name, onlyCache: false, useCache: true);
				if (dbug == null)
				{
					throw new Exception($"UserGroup '{userGroup.name}' not exists");
				}
				dbug.Import(userGroup, updFilter); // Update properties
				db.Entry(dbug).State = EntityState.Modified;
				db.SaveChanges();
				// Reading back after the save gives the stored values, which are copied into the
				// caller's object and the cached list and lookup entries.
				dbug = GetUserGroup(db, userGroup.name);
				lock (syncGroups)
				{ // Update cache
					// Passing a null filter copies every column.
					userGroup.Import((DBRow)dbug, null);
					if (listGroupsCache != null)
					{
						// The list and the lookup may hold different instances, so the list entry
						// is updated separately by a name match that ignores case.
						UserGroup? list = listGroupsCache.Find(u => u.name.EqualNoCase(userGroup.name));
						if (list != null)
						{
							list.Import((DBRow)dbug, null);
						}
					}
					if (dictGroupsCache.TryGetValue(userGroup.name, out UserGroup? cached) && cached != null)
					{
						cached.Import((DBRow)dbug, null);
					}
				}
			}
			if (resetSar)
			{
				userService.RefreshSar(userGroup);
			}
		}

		/// <summary>
		/// Deletes a user group from the database and removes it from memory if available
		/// </summary>
		/// <param name="userGroup">User group object that should be deleted</param>
		public void DeleteUserGroup(UserGroup userGroup)
		{			
			if (userGroup == null)
			{
				throw new ArgumentNullException(nameof(userGroup));
			}
			if (string.IsNullOrEmpty(userGroup.name))
			{
				throw new ArgumentNullException(nameof(userGroup.name));
			}
			using (var scope = _serviceProvider.CreateScope())
			using (var db = scope.ServiceProvider.GetRequiredService<UserAccessContext>())
			{
				UserGroup? dbug = db.UserGroup.Find(userGroup.name);
				if (dbug == null)
				{
					throw new Exception($"UserGroup '{userGroup.name}' not exists");
				}
				// System groups can never be deleted.
				if (dbug.isSystem)
				{
					throw new Exception(TzLocalization.GetEnumText(TzCommandError.CannotDeleteSystemGroup));
				}
				db.UserGroup.Remove(dbug);
				// The group removal and the outbox message are written in one SaveChanges, so the
				// event is queued only if the delete commits.
				var ev = new Obbenix.Fa.LegacyServer.IntegrationEvents.UserGroupDeletedIntegrationEvent(Guid.NewGuid(), DateTime.UtcNow, userGroup.name);
				db.MasterOutbox.Add(new MasterOutboxMessage(ev.Id, ev.OccurredOn, "UserGroupDeletedIntegrationEvent", System.Text.Json.JsonSerializer.Serialize(ev)));
				db.SaveChanges();
				lock (syncGroups)
				{
					if (listGroupsCache != null)
					{ // Remove from cache
						UserGroup? list = listGroupsCache.Find(u => u.name.EqualNoCase(userGroup.name));
						if (list != null)
						{
							listGroupsCache.Remove(list);
						}
					}
					if (dictGroupsCache.ContainsKey(userGroup.name))
					{
						dictGroupsCache.TryRemove(userGroup.name, out dbug);
					}
				}
			}
			// Dispatch happens after the context is disposed, once the message is already stored.
			ServerServiceLocator.SendMasterOutbox();
		}
		#endregion
		#region usergroup common
		/// <summary>
		/// Deletes all user groups from the database and clears the cache
		/// </summary>
		/// <exception cref="Exception">Thrown when an error occurs during deletion</exception>
		public void DeleteAll()
		{
			// Named locks handed out earlier are forgotten; threads still holding old lock objects
			// will not exclude newly created ones.
			lock (syncObjects)
			{
				dictSyncObjects.Clear();
			}
			using var scope = _serviceProvider.CreateScope();
			using var db = scope.ServiceProvider.GetRequiredService<UserAccessContext>();
			// Every group is removed, system groups included, with no outbox event.
			db.UserGroup.RemoveRange(db.UserGroup);
			db.SaveChanges();
			ClearCache();
		}

		/// <summary>
		/// Gets the number of user groups in the database or cache if available
		/// </summary>
		/// <returns>Number of user groups</returns>
		public int Count
		{
			get
			{
				lock (syncGroups)
				{
					// A warm cache answers without touching the database; otherwise the count is
					// queried each time.
					if (listGroupsCache != null)
					{
						return listGroupsCache.Count;
					}
				}
				using (var scope = _serviceProvider.CreateScope())
				using (var db = scope.ServiceProvider.GetRequiredService<UserAccessContext>())
				{
					return db.UserGroup.Count();
				}
			}
		}

		/// <summary>
		/// Clears the cached user group data to force fresh data from the database on next retrieval
		/// </summary>
		public void ClearCache()
		{
			lock (syncGroups)
			{
				listGroupsCache = null;
				dictGroupsCache.Clear();
			}
		}
		#endregion
		#region private-section
		private List<UserGroup>? listGroupsCache = null; 
		private UserAccountService userService;
		private readonly object syncGroups = new();
		private readonly object syncObjects = new();
		private ConcurrentDictionary<string, object> dictSyncObjects = new();
		private ConcurrentDictionary<string, UserGroup> dictGroupsCache = new();
		private IServiceProvider _serviceProvider;
		/// <summary>
		/// Computed once for the process; used for comparison and assignment on admin groups.
		/// </summary>
		private static string adminSARString = new SaR().SetAdminRights().SarToString();

		/// <summary>
		/// Returns one shared object per name, so callers locking on the same name serialize; the
		/// outer lock keeps two threads from creating different objects for one name.
		/// </summary>
		public object GetLock(string name)
		{
			lock (syncObjects)
			{
				if (dictSyncObjects.ContainsKey(name))
				{
					return dictSyncObjects[name];
				}
				var newLock = new object();
				dictSyncObjects.TryAdd(name, newLock);
				return newLock;
			}
		}

		/// <summary>
		/// Find returns an entity already tracked by this context before querying the database.
		/// </summary>
		private UserGroup? GetUserGroup(UserAccessContext db, string name)
		{
			return db.UserGroup.Find(name);
		}
		#endregion
	}
}
