using System;

namespace DALDAREL.NH.Base
{
    /// <summary>
    /// Immutable: all three fields are set only here. Serializable, so the types of any added
    /// fields must be serializable too.
    /// </summary>
    [Serializable]
    public class Change
    {
        readonly private ChangeType changeType;
        readonly private string name;
        readonly private string changeValue;

        public Change(ChangeType changeType, string name, string changeValue)
        {
            this.changeType = changeType;
            this.name = name;
            this.changeValue = changeValue;
        }

        public ChangeType ChangeType
        {
            get { return changeType; }
        }

        public string Name
        {
            get { return name; }
        }

        public string ChangeValue
        {
            get { return changeValue; }
        }
    }
}
