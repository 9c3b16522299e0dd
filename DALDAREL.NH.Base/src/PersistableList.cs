/*
 * Keeps two parallel lists for one association: persistent objects of type PT and business-object
 * wrappers of type T built from them. The constructor skips Deleted and CreatedDeleted entries, so
 * the wrapper list can be shorter, and GetDataListIndex maps wrapper positions to persistent
 * positions. Each mutating call edits both lists and calls UpdateParentObject, which records the
 * change on the parent and enlists the parent in the current transaction. Reads use only the
 * wrapper list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using DALDAREL.NH.Base.TransactionContext;

using NHibernate;
using NHibernate.Collection;


namespace DALDAREL.NH.Base
{
  [Serializable]
  public class PersistableList<T, PT, OPT> : IList<T>, IList
    where T : class, IBusinessObject, new()
    where PT : class, IPersistentObject
    where OPT : class, IPersistentObject
  {
    /// <summary>
    /// Wrappers in caller-visible order; indexes passed to the public methods refer to this list,
    /// not to persistentList.
    /// </summary>
    private readonly List<T> member_list = new List<T>();
    private readonly IList<PT> persistentList;
    private readonly IBusinessObject parentObject;
    private readonly string associationName;

    /// <summary>
    /// With no parent, UpdateParentObject returns at once, so changes are neither recorded nor
    /// enlisted.
    /// </summary>
    public PersistableList()
    {
      persistentList = new List<PT>();
      associationName = "(NONE)";
    }

    public PersistableList(IList<PT> persistentList, IBusinessObject parentObject, string associationName)
    {
      if (persistentList == null)
        throw new PersistentListException(PersistentListException.ExceptionType.PersistentListNull);
      
      this.persistentList = persistentList;
      this.associationName = associationName;

      // Enumerating a lazily loaded NHibernate collection can throw LazyInitializationException
      // here; it is rethrown as PropertyNotActivated with the association name under propertyName.
      try
      {
        // Business objects shouldn't be created of deleted persistent objects
        foreach (PT obj in persistentList)
        {
          IPersistentObject persistentObject = obj as IPersistentObject;
          // Example: persistent [A, B(Deleted), C] yields wrappers [A, C], so wrapper index 1 is
          // persistent index 2.
          if (persistentObject == null || persistentObject.ObjectState == State.Deleted || persistentObject.ObjectState == State.CreatedDeleted)
            continue;

          T member = (T) BusinessTypeHelper.CreateBO(persistentObject, associationName);
          member_list.Add(member);
        }
      }
      catch (LazyInitializationException lie)
      {
        Dictionary<string, string> p = new Dictionary<string, string>();
        p.Add("propertyName", this.associationName);
        throw new NHibernateBaseException(NHibernateBaseException.ExceptionType.PropertyNotActivated, p, lie);
      }
      
      this.parentObject = parentObject;
    }

    #region IList<T> Members

    public int IndexOf(T item)
    {
      return member_list.IndexOf(item);
    }

    /// <summary>
    /// The persistent position is computed before member_list changes, since GetDataListIndex reads
    /// the wrapper now at index. Example: wrappers [A, C], persistent [A, B, C], Insert(1, X) gives
    /// data index 2, so persistent becomes [A, B, X, C].
    /// </summary>
    public void Insert(int index, T item)
    {
      int dataListIndex = GetDataListIndex(index);
      UpdateParentObject(true, item.PersistentObject.Id);
      member_list.Insert(index, item);
      persistentList.Insert(dataListIndex, (PT) item.PersistentObject);

      // New objects (State.Created) are enlisted in the current transaction themselves; the parent
      // is enlisted by UpdateParentObject either way.
      if (((PT) item.PersistentObject).ObjectState == State.Created)
        LocalTransactionContext.Instance.AddTransactionObject(item);
    }

    /// <summary>
    /// The change is recorded with the Id of the persistent entry at the mapped position before
    /// both entries are removed.
    /// </summary>
    public void RemoveAt(int index)
    {
      int dataListIndex = GetDataListIndex(index);
      
      PT persistentChild = persistentList[dataListIndex];
      UpdateParentObject(false, persistentChild.Id);
      member_list.RemoveAt(index);
      persistentList.RemoveAt(dataListIndex);
    }

    public T this[int index]
    {
      get { return member_list[index]; }
      // Replaces by RemoveAt then Insert at the same index; for the last index the removal makes
      // index equal Count, so Insert appends. Null is rejected before either list changes.
      set
      {
        if (value == null)
          throw new NHibernateBaseException(NHibernateBaseException.ExceptionType.BusinessObjectNull);
        
        RemoveAt(index);
        Insert(index, value);
      }
    }

    #endregion

    #region ICollection<T> Members

    public void Add(T item)
    {
      UpdateParentObject(true, item.PersistentObject.Id);
      member_list.Add(item);
      persistentList.Add((PT) item.PersistentObject);
    }

    /// <summary>
    /// One AssociationRemoved change per wrapper is recorded before both lists are emptied;
    /// persistentList loses its Deleted entries too.
    /// </summary>
    public void Clear()
    {
      foreach (T obj in member_list)
      {
        UpdateParentObject(false, obj.Id);
      }
      
      member_list.Clear();
      persistentList.Clear();
    }

    public bool Contains(T item)
    {
      return member_list.Contains(item);
    }

    public void CopyTo(T[] array, int arrayIndex)
    {
      member_list.CopyTo(array, arrayIndex);
    }

    public int Count
    {
      get { return member_list.Count; }
    }

    public bool IsReadOnly
    {
      get { return false; }
    }

    public bool Remove(T item)
    {
      UpdateParentObject(false, item.PersistentObject.Id);
      bool isRemoved = member_list.Remove(item);
      persistentList.Remove((PT) item.PersistentObject);
      return isRemoved;
    }

    #endregion

    #region IEnumerable<T> Members

    public IEnumerator<T> GetEnumerator()
    {
      return member_list.GetEnumerator();
    }

    #endregion

    #region IEnumerable Members

    IEnumerator IEnumerable.GetEnumerator()
    {
      return member_list.GetEnumerator();
    }

    #endregion

    #region IList Members

    /// <summary>
    /// Null and wrong-type values throw PersistentListException; the return value is the new
    /// wrapper's position, e.g. 3 after adding to a list of 3.
    /// </summary>
    public int Add(object value)
    {
      if (value == null)
        throw new PersistentListException(PersistentListException.ExceptionType.PersistentListNull);
      
      T t = value as T;
      if (t == null)
        throw new PersistentListException(PersistentListException.ExceptionType.ArgumentWrongType);

      UpdateParentObject(true, t.PersistentObject.Id);
      member_list.Add(t);
      persistentList.Add((PT) t.PersistentObject);
      return member_list.Count - 1;
    }

    public bool Contains(object value)
    {
      return member_list.Contains(value as T);
    }

    public int IndexOf(object value)
    {
      return member_list.IndexOf(value as T);
    }

    public void Insert(int index, object value)
    {
      if (value == null)
        throw new PersistentListException(PersistentListException.ExceptionType.PersistentListNull);

      T t = value as T;
      if (t == null)
        throw new PersistentListException(PersistentListException.ExceptionType.ArgumentWrongType);

      int dataListIndex = GetDataListIndex(index);
      UpdateParentObject(true, t.PersistentObject.Id);
      member_list.Insert(index, t);
      persistentList.Insert(dataListIndex, (PT) t.PersistentObject);
    }

    public bool IsFixedSize
    {
      get { return false; }
    }

    public void Remove(object value)
    {
      if (value == null)
        throw new PersistentListException(PersistentListException.ExceptionType.PersistentListNull);

      T t = value as T;
      if (t == null)
        throw new PersistentListException(PersistentListException.ExceptionType.ArgumentWrongType);

      UpdateParentObject(false, t.PersistentObject.Id);
      member_list.Remove(t);
      persistentList.Remove((PT) t.PersistentObject);
    }

    object IList.this[int index]
    {
      get { return member_list[index]; }
      set
      {
        RemoveAt(index);
        Insert(index, value);
      }
    }

    #endregion

    #region ICollection Members

    public void CopyTo(Array array, int index)
    {
      member_list.ToArray().CopyTo(array, index);
    }

    public bool IsSynchronized
    {
      get { return false; }
    }

    public object SyncRoot
    {
      get { return null; }
    }

    #endregion

    #region Implementation Specific

    /// <summary>
    /// Marks the parent changed, adds a Change with the association name and target id, enlists the
    /// parent in the current transaction and raises a property change named after the association.
    /// The casts require the parent to derive from AbstractBusinessObject and its persistent object
    /// from AbstractPersistentObject.
    /// </summary>
    internal void UpdateParentObject(bool added, string targetId)
    {
      if (parentObject == null)
        return;

      ((AbstractBusinessObject) parentObject).SetChanged();

      ChangeType changeType = added ? ChangeType.AssociationAdded : ChangeType.AssociationRemoved;
      ((AbstractPersistentObject) parentObject.PersistentObject).AddChange(new Change(changeType, associationName, targetId));

      LocalTransactionContext.Instance.AddTransactionObject(parentObject);

      ((AbstractBusinessObject) parentObject).NotifyPropertyChanged(associationName);
    }

    /// <summary>
    /// An index equal to Count maps to persistentList.Count, so inserts at the end append; any
    /// other index maps to where that wrapper's persistent object sits.
    /// </summary>
    internal int GetDataListIndex(int memberListIndex)
    {
      if (memberListIndex == member_list.Count)
        return persistentList.Count;

      T member = member_list[memberListIndex];
      return persistentList.IndexOf((PT) member.PersistentObject);
    }

    #endregion
  }
}
