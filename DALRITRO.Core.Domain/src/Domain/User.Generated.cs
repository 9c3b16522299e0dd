/*
 * Domain wrapper for a user account: login name, email, password-related fields, an inactive flag,
 * a calculation-mode signing flag, and group membership. As a NamedObject it also gets a default
 * name on creation, "New User" for a plain User. Scalar values go through the base class's named
 * property store, and the Groups collection is wrapped lazily once. OnCheckError adds one email
 * rule on top of the base validation.
 */
using System;
using System.Collections.Generic;
using DALDAREL.Core.Base.Services.Emails;
using DALDAREL.NH.Base;
namespace DALRITRO.Core.Domain 
{
    /// <summary>
    /// Persistable Abstraction for SC.Core.Domain.User
    /// </summary>
    [Serializable]
    public class User : NamedObject
    {
        /// <summary>
        /// Per-property validation hook. For "Email" it returns a fixed message when
        /// EmailUtility.IsValidEmail rejects the current Email value. Otherwise, and for every
        /// other property name, it returns what the base check returns, so a valid email still goes
        /// through the base rules.
        /// </summary>
        protected override string OnCheckError(string propertyName)
        {
			if (propertyName == "Email") { if (!EmailUtility.IsValidEmail(this.Email)) return "Please enter a valid email for this user."; }

            return base.OnCheckError(propertyName);
        }

        /// <summary>
        /// Creates a fresh data-layer User and passes true to mark the wrapper as new.
        /// </summary>
        public User()
            : this(new DALRITRO.Core.Data.User(), true)
        {}

        /// <summary>
        /// Constructor to use if you already have a persistent object
        /// </summary>
        /// <param name="persistentObject"> Instance of underlying object </param>
        public User(IPersistentObject persistentObject, bool isNewObject)
            :base (persistentObject, isNewObject)
        {}
        public string Email
        {
            get
            {
				return GetPropertyValue<string>("Email");
            }
            set
            {
				SetPropertyValue<string>("Email", value);
            }
        }

        public bool IsSigningUserForCalculationMode
        {
            get
            {
				return GetPropertyValue<bool>("IsSigningUserForCalculationMode");
            }
            set
            {
				SetPropertyValue("IsSigningUserForCalculationMode", value);
            }
        }

        /// <summary>
        /// Password, PasswordSalt, PasswordHash and PasswordWorkFactor are stored under separate
        /// keys; no code in this class computes one from another or keeps them consistent.
        /// </summary>
        public string Password
        {
            get
            {
				return GetPropertyValue<string>("Password");
            }
            set
            {
				SetPropertyValue<string>("Password", value);
            }
        }
        public string Username
        {
            get
            {
				return GetPropertyValue<string>("Username");
            }
            set
            {
				SetPropertyValue<string>("Username", value);
            }
        }
        public bool IsInactive
        {
            get
            {
				return GetPropertyValue<bool>("IsInactive");
            }
            set
            {
				SetPropertyValue<bool>("IsInactive", value);
            }
        }

		private PersistableList<DALRITRO.Core.Rights.Domain.UserGroup, DALRITRO.Core.Rights.Data.UserGroup, DALRITRO.Core.Data.User> _groups;

		public PersistableList<DALRITRO.Core.Rights.Domain.UserGroup, DALRITRO.Core.Rights.Data.UserGroup, DALRITRO.Core.Data.User> Groups 
		{ 
			get 
			{
				// Built once from the base list under "Groups", with this user as owner; the
				// element type is the rights UserGroup, whose own Users list is a separate
				// property on the group side.
				if (_groups == null)
					_groups = new PersistableList<DALRITRO.Core.Rights.Domain.UserGroup, DALRITRO.Core.Rights.Data.UserGroup, DALRITRO.Core.Data.User>(GetPropertyValue<IList<DALRITRO.Core.Rights.Data.UserGroup>>("Groups"), this, "Groups");
				return _groups;
			}
		}
        public byte[] PasswordSalt
        {
            get
            {
				return GetPropertyValue<byte[]>("PasswordSalt");
            }
            set
            {
				SetPropertyValue("PasswordSalt", value);
            }
        }
        public byte[] PasswordHash
        {
            get
            {
				return GetPropertyValue<byte[]>("PasswordHash");
            }
            set
            {
				SetPropertyValue("PasswordHash", value);
            }
        }
        public int PasswordWorkFactor
        {
            get
            {
				return GetPropertyValue<int>("PasswordWorkFactor");
            }
            set
            {
				SetPropertyValue("PasswordWorkFactor", value);
            }
        }
    }
}
