/*
 * Tests the jobs of the persistence engine on the shared SQLite file from Db: schema checks,
 * transactional create and rollback, associations and activation, delete and force delete,
 * cascades, change logging and revisions, synchronization, and raw SQL. Domain objects created
 * inside a using Transaction are stored on Commit. Reads go through BOUtility or the
 * NHibernateService facade, which reach the registered service; a few checks use their own files
 * from Db.Open. Names come from Unique, so tests sharing the file do not see each other's rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALDAREL.NH.Base;
using DALDAREL.NH.Base.Activation;
using DALDAREL.NH.Base.Query;
using DALDAREL.NH.Base.TransactionContext;
using DALDAREL.NH.Services;
using DALRITRO.Core.Domain;
using DALRITRO.Core.Rights.Domain;
using DALRITRO.Documents.Domain;
using NHibernate;
using Xunit;
using Data = DALRITRO.Core.Data;
using RightsData = DALRITRO.Core.Rights.Data;

namespace Persistence.Tests
{
    /// <summary>
    /// The jobs of the persistence engine, each through the domain classes, LocalTransactionContext,
    /// BOUtility and the registered NH service (offline) on the SQLite file of Db.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Db.Init makes sure the static setup has run before the first service call.
        /// </summary>
        public JobTests() { Db.Init(); }

        static readonly INHibernateService Service = new NHibernateService();

        static string Unique() => Guid.NewGuid().ToString("N");

        /// <summary>
        /// withDeleted true includes objects in the Deleted state; false leaves them out, as the
        /// delete test shows.
        /// </summary>
        static List<User> UsersNamed(string username, bool withDeleted = true) =>
            BOUtility.Instance.GetObjects<User, Data.User>(new ActivationFilter(),
                new QueryDefinition(withDeleted).Add(new PropertyExpression("Username", QueryOperatorEnum.Equal, username)));

        /// <summary>
        /// Runs SQL with a :id parameter and returns its single long result.
        /// </summary>
        static long Count(string sql, string id) =>
            Service.ExecuteQuery<long>(sql, new List<SQLParameter> { new SQLParameter("id", id) }).Single();

        [Fact]
        public void Schema_from_maps_passes_check_and_empty_file_fails()
        {
            // The main file passes CheckSchema, while a new, empty file throws
            // SchemaValidationException.
            Db.Open(Db.MainFile, DBInitModeEnum.CheckSchema);
            Assert.Throws<SchemaValidationException>(() => Db.Open(Db.NewFile(), DBInitModeEnum.CheckSchema));
            var file = Db.NewFile();
            // CheckAndCreateSchema creates the missing schema, after which CheckSchema passes.
            Db.Open(file, DBInitModeEnum.CheckAndCreateSchema);
            Db.Open(file, DBInitModeEnum.CheckSchema);
            // a schema made by the update mode gets its version rows too
            file = Db.NewFile();
            Db.Open(file, DBInitModeEnum.CheckAndUpdateSchema);
            Db.Open(file, DBInitModeEnum.CheckSchema);
        }

        [Fact]
        public void Created_objects_are_stored_on_commit_and_dropped_on_rollback()
        {
            string name = Unique(), other = Unique();
            using (var tx = new Transaction())
            {
                // Objects created inside the Transaction scope join it without being added
                // explicitly.
                new User { Username = name, Email = "a@example.com" };
                new UserGroup { Name = name, Type = UserGroupTypeEnum.Administrator };
                new Right { SystemKey = name, Grouping = GroupingEnum.Project };
                tx.Commit();
            }
            // This scope is disposed without Commit, so the user is not stored.
            using (new Transaction())
                new User { Username = other };

            var user = Assert.Single(UsersNamed(name));
            Assert.Equal("a@example.com", user.Email);
            // Loaded objects start as Unchanged, and CreatedBy comes from Environment.CurrentUser,
            // set by Db.
            Assert.Equal(State.Unchanged, user.ObjectState);
            Assert.Equal("tester", user.CreatedBy);
            var group = Assert.Single(BOUtility.Instance.GetObjects<UserGroup, RightsData.UserGroup>(new ActivationFilter(),
                new QueryDefinition().Add(new PropertyExpression("Name", QueryOperatorEnum.Equal, name))));
            Assert.Equal(UserGroupTypeEnum.Administrator, group.Type);
            var right = Assert.Single(BOUtility.Instance.GetObjects<Right, RightsData.Right>(new ActivationFilter(),
                new QueryDefinition().Add(new PropertyExpression("SystemKey", QueryOperatorEnum.Equal, name))));
            Assert.Equal(GroupingEnum.Project, right.Grouping);
            Assert.Empty(UsersNamed(other));
        }

        [Fact]
        public void Associations_persist_and_load_by_activation()
        {
            string name = Unique();
            using (var tx = new Transaction())
            {
                var group = new UserGroup { Name = name };
                var member = new User { Username = name };
                // The right link is set from both ends, which lets the SQL counts below check that
                // it is stored only once.
                group.Users.Add(member);
                new CategoryObject { Object = member, Category = new Category { Name = name } };
                var right = new Right { SystemKey = name };
                group.Rights.Add(right);
                right.OwningGroups.Add(group);
                tx.Commit();
            }
            var query = new QueryDefinition().Add(new PropertyExpression("Name", QueryOperatorEnum.Equal, name));
            // The ActivationFilter names the associations to load along with the group.
            var loaded = BOUtility.Instance.GetObjects<UserGroup, RightsData.UserGroup>(new ActivationFilter().Add("Users").Add("Rights"), query).Single();
            Assert.Equal(name, loaded.Users.Single().Username);
            Assert.Equal(name, loaded.Rights.Single().SystemKey);

            var lazy = BOUtility.Instance.GetObjects<UserGroup, RightsData.UserGroup>(new ActivationFilter(), query).Single();
            // Reading an association that was not activated throws PropertyNotActivated;
            // ActivateObjects loads it afterwards.
            var error = Assert.Throws<NHibernateBaseException>(() => lazy.Users.Count);
            Assert.Equal(NHibernateBaseException.ExceptionType.PropertyNotActivated.ToString(), error.Message);
            Service.ActivateObjects(new List<UserGroup> { lazy }, new ActivationFilter().Add("Users"));
            Assert.Single(lazy.Users);

            // a link set from both ends is stored once, by the owning side
            Assert.Equal(1, Count("select count(*) from _SWC_A_HasRight where OwningGroups_fk = :id", loaded.Id));
            Assert.Equal(1, Count("select count(*) from _SWC_A_HasMember where Groups_fk = :id", loaded.Id));
            // the user's side of the membership loads by activation too, as do the categories linked to it
            var user = BOUtility.Instance.GetObjects<User, Data.User>(new ActivationFilter().Add("Groups").Add("Categories"),
                new QueryDefinition().Add(new PropertyExpression("Username", QueryOperatorEnum.Equal, name))).Single();
            Assert.Equal(loaded, user.Groups.Single());
            Assert.Single(user.Categories);
        }

        [Fact]
        public void Delete_keeps_a_deleted_row_and_force_delete_removes_it()
        {
            string deleted = Unique(), removed = Unique();
            using (var tx = new Transaction())
            {
                new User { Username = deleted };
                new User { Username = removed };
                tx.Commit();
            }
            using (var tx = new Transaction())
            {
                // Delete keeps the row in the Deleted state, while ForceDelete removes it.
                UsersNamed(deleted).Single().Delete();
                UsersNamed(removed).Single().ForceDelete();
                tx.Commit();
            }
            Assert.Equal(State.Deleted, UsersNamed(deleted).Single().ObjectState);
            Assert.Empty(UsersNamed(deleted, false));
            Assert.Empty(UsersNamed(removed));
        }

        [Fact]
        public void Document_group_is_deleted_with_its_documents()
        {
            string name = Unique();
            using (var tx = new Transaction())
            {
                var owner = new ObjectWithDocuments { Name = name };
                owner.DocumentGroup.Documents.Add(new Document { Extension = "pdf", DocType = DocumentType.Pdf, Size = 3 });
                owner.DocumentGroup.Documents.Add(new Document { Extension = "xps" });
                new Blob { Content = new byte[] { 1, 2, 3 }, Document = owner.DocumentGroup.Documents[0] };
                tx.Commit();
            }
            // The nested ActivationFilter loads DocumentGroup and, inside it, Documents in a
            // single call.
            var loaded = Service.GetObjects<ObjectWithDocuments, DALRITRO.Documents.Data.ObjectWithDocuments>(
                new ActivationFilter().Add("DocumentGroup", new ActivationFilter().Add("Documents")),
                new QueryDefinition().Add(new PropertyExpression("Name", QueryOperatorEnum.Equal, name))).Single();
            var group = loaded.DocumentGroup;
            Assert.Equal(new[] { "pdf", "xps" }, group.Documents.Select(d => d.Extension).OrderBy(e => e));
            Assert.Equal(DocumentType.Pdf, group.Documents.Single(d => d.Extension == "pdf").DocType);
            // AssociationExpression filters blobs by the Id of their linked Document, here the
            // pdf.
            var blob = Service.GetObjects<Blob, DALRITRO.Documents.Data.Blob>(new ActivationFilter().Add("Document"),
                new QueryDefinition().Add(new AssociationExpression("Document").Add(new PropertyExpression("Id", QueryOperatorEnum.Equal, group.Documents.Single(d => d.Extension == "pdf").Id)))).Single();
            Assert.Equal(new byte[] { 1, 2, 3 }, blob.Content);

            var documentIds = group.Documents.Select(d => d.Id).ToList();
            using (var tx = new Transaction())
            {
                // Only the blob, the owner and the group are force-deleted; the checks then show
                // that the documents' rows are gone too, and that the group's row is gone from
                // _SWC_T_Category.
                blob.ForceDelete();
                loaded.ForceDelete();
                group.ForceDelete();
                tx.Commit();
            }
            Assert.All(documentIds, id => Assert.Equal(0, Count("select count(*) from _SWC_T_Document where Id = :id", id)));
            Assert.Equal(0, Count("select count(*) from _SWC_T_Category where Id = :id", group.Id));
        }

        [Fact]
        public void Storage_extension_logs_changes_and_synch_settings_count_revisions()
        {
            string name = Unique();
            // Trace with counter r read here: the creating commit stamps the user with r, the edit
            // is logged at r+1, and afterwards the counter stands at r+2.
            int revision = Service.GetSynchSettings().CurrentSystemRevision;
            using (var tx = new Transaction())
            {
                new User { Username = name };
                tx.Commit();
            }
            var user = UsersNamed(name).Single();
            Assert.Equal(revision, user.PersistentObject.Revision);
            using (var tx = new Transaction())
            {
                user.Email = "b@example.com";
                user.Description = "changed";
                tx.Commit();
            }
            var log = Service.GetDataObjects<Data.LogEntry>(new ActivationFilter(),
                new QueryDefinition().Add(new PropertyExpression("ChangedObject", QueryOperatorEnum.Equal, user)).Add(new OrderByExpression("ChangeRevision", true)));
            // One ObjectCreated entry plus one PropertyChanged entry per changed property, ordered
            // by ChangeRevision.
            Assert.Equal(new[] { ChangeType.ObjectCreated, ChangeType.PropertyChanged, ChangeType.PropertyChanged }, log.Select(l => l.ChangeType).ToArray());
            Assert.Contains(log, l => l.Name == "Email" && l.Value == "b@example.com" && l.ChangeRevision == revision + 1);
            Assert.All(log, l => Assert.True(l.ChangeTime > DateTime.Now.AddMinutes(-5)));
            var settings = Assert.IsType<Data.SynchSettings>(Service.GetSynchSettings());
            Assert.Equal(revision + 2, settings.CurrentSystemRevision);

            // one settings row only; the version rows written with the schema must match
            var file = Db.NewFile();
            var imp = Db.Open(file, DBInitModeEnum.CreateSchema);
            // A new schema starts the revision counter at 1.
            Assert.Equal(1, imp.GetSynchSettings().CurrentSystemRevision);
            // Two extra settings rows make GetSynchSettings fail with TooManySynchSettings.
            imp.SaveDataObjects(new List<IPersistentObject> { new Data.SynchSettings(), new Data.SynchSettings() }, false, false);
            var error = Assert.Throws<NHibernateServiceException>(() => imp.GetSynchSettings());
            Assert.Equal(NHibernateServiceException.ExceptionType.TooManySynchSettings.ToString(), error.Message);
            // CheckSchema still passes with them, but once VersionString is changed, the check
            // fails with WrongDBVersion.
            Db.Open(file, DBInitModeEnum.CheckSchema);
            imp.ExecuteNonQuery("update _SWC_T_VersionInfo set VersionString = :v", new List<SQLParameter> { new SQLParameter("v", "0.1") });
            error = Assert.Throws<NHibernateServiceException>(() => Db.Open(file, DBInitModeEnum.CheckSchema));
            Assert.Equal(NHibernateServiceException.ExceptionType.WrongDBVersion.ToString(), error.Message);
        }

        [Fact]
        public void Synchronize_exchanges_objects_changed_since_a_revision()
        {
            var server = Db.Open(Db.NewFile(), DBInitModeEnum.CreateSchema);
            Data.SystemSetting Setting(string key) => new Data.SystemSetting { SettingKey = key };
            var old = Setting("old");
            server.SaveDataObjects(new List<IPersistentObject> { old }, true, true);
            server.SaveDataObjects(new List<IPersistentObject> { Setting("fresh") }, true, true);
            // Starting at 1, each save with these flags advances the counter: old is stamped 1,
            // fresh 2, and the counter ends at 3.
            Assert.Equal(3, server.GetSynchSettings().CurrentSystemRevision);

            // Since revision 1 only "fresh" comes back. Afterwards "old" is no longer stored, and
            // "sent" is stored with the current revision, 3.
            var back = server.Synchronize(new List<IPersistentObject> { Setting("sent") }, new List<IPersistentObject>(), new List<IPersistentObject> { old }, 1);
            Assert.Equal("fresh", ((Data.SystemSetting)back.Single()).SettingKey);
            var stored = server.GetDataObjects<Data.SystemSetting>(new ActivationFilter(), null);
            Assert.Equal(new[] { "fresh", "sent" }, stored.Select(x => x.SettingKey).OrderBy(k => k).ToArray());
            Assert.Equal(3, stored.Single(x => x.SettingKey == "sent").Revision);
            // ForceDeleteAll removes every SystemSetting from this file.
            server.ForceDeleteAll<Data.SystemSetting>();
            Assert.Empty(server.GetDataObjects<Data.SystemSetting>(new ActivationFilter(), null));
        }

        [Fact]
        public void Sql_statements_take_parameters()
        {
            string name = Unique();
            using (var tx = new Transaction())
            {
                new User { Username = name };
                tx.Commit();
            }
            var parameters = new List<SQLParameter> { new SQLParameter("mail", "c@example.com"), new SQLParameter("name", name) };
            // Named :parameters are bound from the list; Skip(1) reuses only the name parameter
            // for the queries.
            Service.ExecuteNonQuery("update _SWC_T_User set Email = :mail where Username = :name", parameters);
            Assert.Equal("c@example.com", Service.ExecuteQuery<string>("select Email from _SWC_T_User where Username = :name", parameters.Skip(1).ToList()).Single());
            // ExecuteQuery with a data type maps the selected row onto Data.User.
            Assert.Equal(name, Service.ExecuteQuery<Data.User>("select * from _SWC_T_User where Username = :name", parameters.Skip(1).ToList()).Single().Username);
        }
    }
}
