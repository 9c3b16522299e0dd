/*
 * Marks a property with an association name string, set by the constructor and changeable later
 * through the read-write property.
 */
using System;

namespace DALDAREL.NH.Base
{
  [Serializable]
  [AttributeUsage(AttributeTargets.Property)]
  public class AssociationNameAttribute : Attribute
  {
    private string _associationName;

    public AssociationNameAttribute(string associationName)
    {
      _associationName = associationName;
    }

    public string AssociationName
    {
      get { return _associationName; }
      set { _associationName = value; }
    }
  }
}
