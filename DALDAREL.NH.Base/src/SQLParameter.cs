/*
 * Serializable pair of name and value strings; the parameterless constructor leaves both null, and
 * both stay settable afterwards.
 */
using System;

using NHibernate.Cfg;
using NHibernate.Dialect;

namespace DALDAREL.NH.Base
{
  [Serializable]
  public class SQLParameter
  {
    public SQLParameter()
    {

    }

    public SQLParameter(string name, string value)
    {
      Name = name;
      Value = value;
    }

    public string Name { get; set; }
    public string Value { get; set; }
  }
}
