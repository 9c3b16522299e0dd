using System;
using System.Collections.Generic;

namespace DALDAREL.NH.Base
{
	/// <summary>
	/// Persistent Object Interface
	/// </summary>
    public interface IPersistentObject : ICloneable
    {
		String Id { get;}

		Int32 Version { get; set; }

		Int32 MaxVersion { get; set; }

		VersionKindEnum VersionKind { get; set; }

		Boolean IsActiveVersion { get; set; }

		/// <summary>
		/// Revision number used for synchronisation, compared with
		/// ISynchSettings.CurrentSystemRevision.
		/// </summary>
		Int32 Revision { get; set; }

		Int32 CommitCounter { get; set; }

		DateTime CreatedAt { get; set; }

		String CreatedBy { get; set; }

		DateTime ModifiedAt { get; set; }

		String ModifiedBy { get; set; }

		String Class { get; }

		Boolean IsSynchronized { get; set; }

		IPersistentObject Clone();

		/// <summary>
		/// CloneAPureObject
		/// </summary>
		/// <param name="initializeLists">if true all list accesor are activated</param>
        IPersistentObject ClonePureObject(bool initializeLists, bool isObjectCopy);

        IPersistentObject CreateSnapshot();

        IPersistentObject CreateVersion();

		State ObjectState { get; set; }

		/// <summary>
		/// AddChange
		/// </summary>
		/// <param name="change"></param>
		void AddChange(Change change);

		/// <summary>
		/// GetChanges
		/// </summary>
		/// <returns></returns>
		List<Change> GetChanges();

		/// <summary>
		/// ClearChanges
		/// </summary>
		void ClearChanges();

		/// <summary>
		/// SetSynchMode
		/// </summary>
		/// <param name="isSynchMode"></param>
		void SetSynchMode(bool isSynchMode);
	}
}
