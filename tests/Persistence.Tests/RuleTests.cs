/*
 * Exercises the persistence layer through its domain objects: each test opens a Transaction,
 * creates, edits or loads objects, and then checks what a query reads back. StoredUsers counts
 * only what the database returns, so it can tell committed rows apart from objects still held in
 * an open transaction. Every test names its rows with a fresh GUID from Unique, which keeps its
 * data apart from rows other tests leave in the same database. The rules checked are domain
 * validation and defaults, commits of nested transactions into their parent, rollback of deleted
 * or refused changes, and each query operator.
 */
using System;
using System.Linq;
using DALDAREL.NH.Base;
using DALDAREL.NH.Base.Activation;
using DALDAREL.NH.Base.Query;
using DALDAREL.NH.Base.TransactionContext;
using DALRITRO.Core.Domain;
using DALRITRO.Core.Rights.Domain;
using DALRITRO.Documents.Domain;
using Xunit;
using Data = DALRITRO.Core.Data;

namespace Persistence.Tests
{
    /// <summary>
    /// Rules the jobs rest on: domain checks and defaults, nested transactions, object states and
    /// the query operators.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// xUnit constructs the class once per test method, so Db.Init is called before every test
        /// and before any Transaction is opened.
        /// </summary>
        public RuleTests() { Db.Init(); }

        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so the value can be joined into
        /// usernames and into the LIKE pattern used by the query test.
        /// </summary>
        static string Unique() => Guid.NewGuid().ToString("N");

        /// <summary>
        /// Matches Username exactly and counts the query result, so a user that exists only in an
        /// uncommitted transaction counts as 0.
        /// </summary>
        static int StoredUsers(string username) => BOUtility.Instance.GetObjects<User, Data.User>(new ActivationFilter(),
            new QueryDefinition().Add(new PropertyExpression("Username", QueryOperatorEnum.Equal, username))).Count;

        [Theory]
        [InlineData("someone@example.com", true)]
        [InlineData("someone.example.com", false)]
        [InlineData(null, false)]
        public void User_email_is_checked(string email, bool valid)
        {
            // The user is built inside a Transaction because constructing a domain object with no
            // transaction throws, as the next test shows.
            using (new Transaction())
            {
                var user = new User { Email = email };
                Assert.Equal(valid, user.IsValid());
                Assert.Equal(valid ? "" : "Please enter a valid email for this user.", user.GetErrorInfo());
            }
        }

        [Fact]
        public void New_named_objects_get_their_type_name_and_enlist()
        {
            using (new Transaction())
            {
                // Each new named object defaults its Name to "New " followed by its type name.
                Assert.Equal(new[] { "New User", "New UserGroup", "New Document" },
                    new NamedObject[] { new User(), new UserGroup(), new Document() }.Select(o => o.Name));
                var owner = new ObjectWithDocuments();
                Assert.Equal("New DocumentGroup", owner.DocumentGroup.Name);
                // The three named objects, the owner and the DocumentGroup it creates make 3 + 2
                // business objects enlisted in the current transaction.
                Assert.Equal(3 + 2, LocalTransactionContext.Instance.GetObjectsFromTransaction<IBusinessObject>().Count);
            }
            UserContextClear();
            // Once the user context is cleared there is no current transaction, so the constructor
            // itself throws.
            Assert.Throws<LocalTransactionContextException>(() => new User());
        }

        static void UserContextClear() => DALDAREL.Core.Base.ServiceApi.UserContext.Clear();

        [Fact]
        public void Nested_transactions_commit_into_the_parent()
        {
            string committed = Unique(), rolledBack = Unique();
            using (var parent = new Transaction())
            {
                // The parent's id is read from the user context so that child transactions can be
                // opened under it.
                string parentId = DALDAREL.Core.Base.ServiceApi.UserContext.GetTransactionOfCurrentContext();
                User user;
                using (var child = new Transaction(parentId))
                {
                    user = new User { Username = committed };
                    // A child commit hands its objects to the parent and not to the database, so
                    // the next line still finds 0 stored users.
                    child.Commit();
                }
                Assert.Equal(0, StoredUsers(committed));
                // The test selects the parent again before it checks the parent's objects and
                // before it commits.
                LocalTransactionContext.Instance.SetTransaction(parentId);
                Assert.True(LocalTransactionContext.Instance.HasObjectsInTransaction());
                // This child is disposed without a Commit, so both the rename and the second new
                // user are discarded: the name reverts to committed, and no user named rolledBack
                // is ever stored.
                using (new Transaction(parentId))
                {
                    user.Username = rolledBack;
                    new User { Username = rolledBack };
                }
                Assert.Equal(committed, user.Username);
                LocalTransactionContext.Instance.SetTransaction(parentId);
                parent.Commit();
            }
            // Only the parent's commit writes to the database.
            Assert.Equal(1, StoredUsers(committed));
            Assert.Equal(0, StoredUsers(rolledBack));
        }

        [Fact]
        public void Deleted_objects_cannot_change_and_rollback_or_refusal_keeps_stored_values()
        {
            string name = Unique();
            using (var tx = new Transaction())
            {
                new UserGroup { Name = name };
                tx.Commit();
            }
            var query = new QueryDefinition().Add(new PropertyExpression("Name", QueryOperatorEnum.Equal, name));
            // Adding "Users" to the filter loads the group's Users collection, which the test then
            // edits and checks.
            var group = BOUtility.Instance.GetObjects<UserGroup, DALRITRO.Core.Rights.Data.UserGroup>(new ActivationFilter().Add("Users"), query).Single();
            using (new Transaction())
            {
                group.Description = "edited";
                group.Users.Add(new User());
                group.Delete();
                // After Delete, any property setter throws, and the exception message is the name
                // of the ChangingDeletedObject enum value.
                var error = Assert.Throws<NHibernateBaseException>(() => group.Name = "other");
                Assert.Equal(NHibernateBaseException.ExceptionType.ChangingDeletedObject.ToString(), error.Message);
            }
            // Disposing the transaction without a commit puts the object back to Unchanged and
            // restores its stored values: Description returns to null and the added user is gone.
            Assert.Equal(State.Unchanged, group.ObjectState);
            Assert.Null(group.Description);
            Assert.Empty(group.Users);

            // a change refused outside a transaction leaves the object as it was
            UserContextClear();
            Assert.Throws<LocalTransactionContextException>(() => group.Description = "outside");
            Assert.Equal(State.Unchanged, group.ObjectState);
            Assert.Null(group.Description);
        }

        [Fact]
        public void Query_operators_select_and_order()
        {
            string prefix = Unique();
            using (var tx = new Transaction())
            {
                // This creates users prefix0 to prefix3, each with a PasswordWorkFactor equal to
                // its index; only the even ones (0 and 2) get an Email, while 1 and 3 keep null.
                for (int i = 0; i < 4; i++)
                    new User { Username = prefix + i, PasswordWorkFactor = i, Email = i % 2 == 0 ? "x@example.com" : null };
                tx.Commit();
            }
            string[] Names(params IQueryElement[] elements)
            {
                // The LIKE on prefix + "%" keeps each query to this test's four users.
                var query = new QueryDefinition().Add(new PropertyExpression("Username", QueryOperatorEnum.Like, prefix + "%"));
                foreach (var element in elements)
                    query.Add(element);
                // Cutting off the prefix leaves just the index digit, which is what the expected
                // arrays list.
                return BOUtility.Instance.GetObjects<User, Data.User>(new ActivationFilter(), query).Select(u => u.Username.Substring(prefix.Length)).ToArray();
            }
            var desc = new OrderByExpression("PasswordWorkFactor", false);
            Assert.Equal(new[] { "3", "2", "1", "0" }, Names(desc));
            // Sorted descending the order is 3, 2, 1, 0; FirstResult 1 skips "3", and MaxResults 2
            // keeps "2" and "1".
            Assert.Equal(new[] { "2", "1" }, Names(desc, new FirstResultExpression(1), new MaxResultsExpression(2)));
            // The OR of Greater than 2 (gives 3) and LessOrEqual 0 (gives 0) yields "3" and "0".
            Assert.Equal(new[] { "3", "0" }, Names(desc, new OrExpression().Add(new PropertyExpression("PasswordWorkFactor", QueryOperatorEnum.Greater, 2))
                .Add(new PropertyExpression("PasswordWorkFactor", QueryOperatorEnum.LessOrEqual, 0))));
            // Equal with null matches the users whose Email is null, which are 1 and 3.
            Assert.Equal(new[] { "3", "1" }, Names(desc, new PropertyExpression("Email", QueryOperatorEnum.Equal, null)));
            // NotExpression inverts its inner condition, leaving the users that have an Email.
            Assert.Equal(new[] { "2", "0" }, Names(desc, new NotExpression().Add(new PropertyExpression("Email", QueryOperatorEnum.Equal, null))));
            // In takes an array of values; work factors 1 and 2 match.
            Assert.Equal(new[] { "2", "1" }, Names(desc, new PropertyExpression("PasswordWorkFactor", QueryOperatorEnum.In, new[] { 1, 2 })));
            // PropertiesEqual compares two columns of the same row, here PasswordWorkFactor and
            // Version; the assertion expects only user 0 to match.
            Assert.Equal(new[] { "0" }, Names(desc, new PropertyExpression("PasswordWorkFactor", QueryOperatorEnum.PropertiesEqual, "Version")));
        }
    }
}
