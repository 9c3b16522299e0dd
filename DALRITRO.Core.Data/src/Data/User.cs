using System;
using System.Collections.Generic;
using DALDAREL.NH.Base;
using DALRITRO.Core.Rights.Data;

namespace DALRITRO.Core.Data
{
    /// <summary>
    /// Application user with login data, group membership and salted password hash fields.
    /// </summary>
    [Serializable]
    [BusinessType("DALRITRO.Core.Domain.User")]
    public class User : NamedObject
    {
        /// <summary>
        /// Starts empty so a new user has no groups instead of a null list.
        /// </summary>
        private IList<UserGroup> _groups = new List<UserGroup>();
        public virtual string Email { get; set; }
        /// <summary>
        /// Einstellung des Benutzers für Berechnungsdurchlauf (true/false)
        /// </summary>
        public virtual bool IsSigningUserForCalculationMode { get; set; }
        /// <summary>
        /// Stored next to the hash fields. Code that checks logins must agree on which of the two
        /// it reads.
        /// </summary>
        public virtual string Password { get; set; }
        public virtual string Username { get; set; }

        /// <summary>
        /// Flags the user as inactive without deleting the row, so log entries and favorites still
        /// point to it.
        /// </summary>
        public virtual bool IsInactive { get; set; }

        /// <summary>
        /// Contains children user group instances that the user is a member of
        /// </summary>
        [AssociationName("HasMember")]
        public virtual IList<UserGroup> Groups
        {
            get { return _groups; }
            // The group side owns the membership rows, so setting this alone does not save
            // memberships.
            set { _groups = value; }
        }


        /// <summary>
        /// Die sogenannte Salt-Komponente des Hashes , die jeweils mit dem Passwort kombiniert wird
        /// </summary>
        public virtual byte[] PasswordSalt { get; set; }
        /// <summary>
        /// Wie oft der Hash errechnet wird (1, 2 hoch Work Factor)
        /// </summary>
        public virtual int PasswordWorkFactor { get; set; }
        /// <summary>
        /// Der eigentliche Hash
        /// </summary>
        public virtual byte[] PasswordHash { get; set; }
    }
}
