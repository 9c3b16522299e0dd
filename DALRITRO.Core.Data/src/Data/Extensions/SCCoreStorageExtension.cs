/*
 * Writes audit log entries into the caller's NHibernate session when persistent objects are
 * created or updated, except in import mode. A creation yields one ObjectCreated entry naming the
 * object's runtime type. An update yields one entry per change the object reports, and then its
 * changes are cleared. Both paths build entries with CreateLogEntry, which stamps each one with
 * the current system revision and save time.
 */
using System;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.NH.Base;
using NHibernate;

namespace DALRITRO.Core.Data.Extensions
{
	public class SCCoreStorageExtension : IStorageExtension
	{
		public void OnCreateObject(object session, IPersistentObject createdObject, bool isImportMode, int currentSystemRevision, DateTime currentSaveTime)
		{
			var s = session as ISession;

			// The session arrives untyped, so anything other than an NHibernate ISession is
			// rejected before any entry is written.
			if (s == null)
				throw new Exception("OnCreateObject: Incorrect session object.");

			if (!isImportMode)
			{
				s.Save(CreateLogEntry(createdObject, new Change(ChangeType.ObjectCreated, createdObject.GetType().FullName, ""), currentSystemRevision, currentSaveTime));
			}
		}

		public void OnUpdateObject(object session, IPersistentObject updatedObject, bool isImportMode, int currentSystemRevision, DateTime currentSaveTime)
		{
			var s = session as ISession;

			if (s == null)
				throw new Exception("OnUpdateObject: Incorrect session object.");

			if (!isImportMode)
			{
				foreach (var change in updatedObject.GetChanges())
				{
					s.Save(CreateLogEntry(updatedObject, change, currentSystemRevision, currentSaveTime));
				}
				// Changes are cleared only after all their entries are saved, so the same changes
				// are not logged again on the next update.
				updatedObject.ClearChanges();
			}
		}

		private LogEntry CreateLogEntry(IPersistentObject persistentObject, Change change, int currentRevisionNumber, DateTime currentSaveTime)
		{
			return new LogEntry()
			{
				ChangedObject = persistentObject as BaseObject,
				User = null,
				UserName = UserContext.GetUserOfCurrentContext(),
				Name = change.Name,
				ChangeType = change.ChangeType,
				Value = change.ChangeValue,
				ChangeRevision = currentRevisionNumber,
				ChangeTime = currentSaveTime,
				Revision = currentRevisionNumber,
				CreatedAt = currentSaveTime,
				ModifiedAt = currentSaveTime
			};
		}
	}
}
