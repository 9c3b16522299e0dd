using System;


namespace DALDAREL.Core.Base.Services.Blob.BlobTypes
{
    [Serializable()]
    public class BlobID
    { 
        /// <summary>
        /// The hash code is cached the first time it is asked for, so changing ID afterwards leaves
        /// the hash unchanged and can lose the object in a dictionary.
        /// </summary>
        private int? _requestedHashCode;

        private string _id;

        public BlobID() { }

        public BlobID(string id)
        {
            _id = id;
        }
        

        /// <summary>
        /// Returns the string representation of the id. Necessary for the UIs.
        /// </summary>
        /// <returns>String representation of the BlobID</returns>
        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public override int GetHashCode()
        {
            if (!_requestedHashCode.HasValue)
                _requestedHashCode = String.IsNullOrEmpty(_id)?base.GetHashCode():_id.GetHashCode();
            return _requestedHashCode.Value;
        }

        /// <summary>
        /// Checks whether the current BlobID instance is equal to the given one or not
        /// </summary>
        /// <param name="obj">Blobid to compare to</param>
        /// <returns>True if the id is equal, otherwise false</returns>
        public override bool Equals(object obj)
        {
            // Any non-BlobID argument throws InvalidCastException. A null argument is equal only
            // when this id is null too.
            return ((BlobID)obj)?.ID == _id;
        }

        /// <summary>
        /// Returns the user suffix from the id
        /// </summary>
        public string UserSuffix
        {
            get
            {
                if (_id is null || String.IsNullOrEmpty(_id))
                    return "";

                String[] tmp = _id.Split(new String[] { "_USERSUFFIX_" }, StringSplitOptions.None);
                if (tmp.Length < 2)
                    return "";
                return tmp[tmp.Length - 1];
            }
        }


    }
}
