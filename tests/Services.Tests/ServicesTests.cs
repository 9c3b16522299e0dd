/*
 * Runs the authentication, session, authorization and e-mail services against the users and rights
 * that Host seeds. Each test first sets the calling user with Host.As, because the services read
 * the user from the call context. Data a service call must see is written in a Transaction and
 * committed before the call, while lookups go through BOUtility queries. The services are held in
 * static fields and shared across tests, which is why the rights test resets their caches before
 * checking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.Services.Emails;
using DALDAREL.NH.Base;
using DALDAREL.NH.Base.Activation;
using DALDAREL.NH.Base.Query;
using DALDAREL.NH.Base.TransactionContext;
using DALRITRO.Core.Domain;
using DALRITRO.Core.Rights.Domain;
using DALRITRO.Services.Authentication;
using DALRITRO.Services.Authorization;
using DALRITRO.Services.Authorization.ViewObjects;
using DALRITRO.Services.Emails;
using DALRITRO.Services.SessionService;
using Tests.Shared;
using Xunit;
using Data = DALRITRO.Core.Data;
using RightsData = DALRITRO.Core.Rights.Data;

namespace Services.Tests
{
    [Collection("Services")]
    public class ServicesTests
    {
        /// <summary>
        /// Ensures the host's static constructor has run before any test uses the services.
        /// </summary>
        public ServicesTests() { Host.Init(); }

        static readonly IAuthenticationService Authentication = new AuthenticationService();
        static readonly IAuthorizationService Authorization = new AuthorizationService();

        /// <summary>
        /// Single throws if the name matches no user or more than one.
        /// </summary>
        static User UserNamed(string name) => BOUtility.Instance.GetObjects<User, Data.User>(new ActivationFilter(),
            new QueryDefinition().Add(new PropertyExpression("Username", QueryOperatorEnum.Equal, name))).Single();

        [Fact]
        public void Login_gives_a_session_token_and_sets_the_user_context()
        {
            Host.As("host");
            string token = Authentication.AuthenticateUser("member", Host.Password);
            Assert.Equal("member", SessionService.GetUserName(token));
            // After a login, the call context holds the logged-in user in place of "host".
            Assert.Equal("member", UserContext.GetUserOfCurrentContext());
            Assert.Equal(token, DALDAREL.Core.Base.Environment.DALDARELEnvironment.Environment.CurrentSessionId);
            // by tag: the user's id
            Assert.Equal("plain", SessionService.GetUserName(Authentication.AuthenticateUser(UserNamed("plain").Id, true)));
        }

        [Theory]
        [InlineData("member", "wrong", "WrongUserPassword", "Wrong username or password.")]
        [InlineData("nobody", Host.Password, "WrongUserPassword", "Wrong username or password.")]
        [InlineData("inactive", Host.Password, "NotActivated", "User account is not activated")]
        public void Login_is_refused(string user, string password, string type, string text)
        {
            Host.As("host");
            var error = Assert.Throws<AuthenticationServiceException>(() => Authentication.AuthenticateUser(user, password));
            // Message carries the error type name and GetReportText the readable text; an unknown
            // user and a wrong password give the same type and text.
            Assert.Equal(type, error.Message);
            Assert.Equal(text, error.GetReportText());
        }

        [Fact]
        public void Unknown_session_token_is_refused()
        {
            // An unknown token throws a plain Exception rather than a service-specific one.
            Assert.Equal("unknown session id!", Assert.Throws<Exception>(() => SessionService.GetUserName(Guid.NewGuid().ToString())).Message);
        }

        /// <summary>
        /// Expected outcomes: admin has every key; a key that is not in the rights system is
        /// granted to anyone; member gets KEY_GROUP through the Standard group but not KEY_NONE;
        /// KEY_ROLE holds only in the project where the role applies, P1 for plain and P2 for
        /// member.
        /// </summary>
        [Theory]
        [InlineData("admin", "KEY_NONE", null, true)]
        [InlineData("plain", "NOT_IN_RIGHTS_SYSTEM", null, true)]
        [InlineData("member", "KEY_GROUP", null, true)]
        [InlineData("member", "KEY_NONE", null, false)]
        [InlineData("plain", "KEY_ROLE", "P1", true)]
        [InlineData("plain", "KEY_ROLE", "P2", false)]
        [InlineData("member", "KEY_ROLE", "P2", true)]
        public void HasRight_by_admin_group_and_project_role(string user, string key, string project, bool expected)
        {
            Host.As(user);
            Assert.Equal(expected, Authorization.HasRight(key, project));
        }

        [Fact]
        public void Reset_clears_the_rights_caches()
        {
            Host.As("member");
            // Resetting first discards answers cached by earlier tests.
            Authorization.Reset();
            Assert.True(Authorization.HasRight("KEY_LATE", null)); // not yet in the rights system
            using (var tx = new Transaction())
            {
                new Right { SystemKey = "KEY_LATE" };
                tx.Commit();
            }
            // The answer is still true after the right is created because it was cached before the
            // right existed.
            Assert.True(Authorization.HasRight("KEY_LATE", null));
            Authorization.Reset();
            // After Reset the key exists in the rights system, and member's group does not hold
            // it.
            Assert.False(Authorization.HasRight("KEY_LATE", null));

            // the client side keeps the user until Reset
            var client = new AuthorizationServiceClientImp();
            Host.As("member");
            client.Reset();
            Assert.False(client.HasRight("KEY_NONE"));
            Host.As("admin");
            // Without this Reset the client would still answer for member.
            client.Reset();
            Assert.True(client.HasRight("KEY_NONE"));
        }

        [Fact]
        public void Group_types_and_user_of_context()
        {
            Host.As("visitor");
            User visitor = Authorization.GetUser_OF_UserContext();
            Assert.Equal("visitor", visitor.Username);
            Assert.True(Authorization.IsVisitor(visitor));
            Assert.False(Authorization.IsGuest(visitor));
            Assert.False(Authorization.IsAdministrator(visitor));
            Assert.True(Authorization.IsGuest(UserNamed("guest")));
            Assert.True(Authorization.IsAdministrator(UserNamed("admin")));
            Host.As("nobody");
            // A context user that does not exist throws UserNotFound.
            Assert.Equal("UserNotFound", Assert.Throws<AuthorizationServiceException>(() => Authorization.GetUser_OF_UserContext()).Message);
        }

        [Fact]
        public void Right_objects_are_created_updated_and_granted()
        {
            Host.As("admin");
            var created = Authorization.CreateRightObjects(new List<VO_RightObject>
            {
                new VO_RightObject("CONTROL", "RO1", "Grid", null),
                new VO_RightObject("BUTTON", "RO2", "Save", null),
                new VO_RightObject("BUTTON", "RO2", "Save", null),
            });
            // The duplicate RO2 is created only once; the list ends with a summary entry whose key
            // part is empty.
            Assert.Equal(new[] { "RO1: Created", "RO2: Created", "Creation Successfully Done:" }, created.Select(r => r.RightObjectKey + ":" + r.Message));
            var updated = Authorization.CreateRightObjects(new List<VO_RightObject>
            {
                new VO_RightObject("EDITOR", "RO1", "Table", null),
                new VO_RightObject("BUTTON", "RO2", "Save", null),
            });
            // An unchanged RO2 produces no entry, while RO1 lists each changed field with its old
            // and new value.
            Assert.Equal(new[] { "RO1:Updated: RightObjectType Changed from CONTROL to EDITOR; Name Changed from Grid to Table;", "Creation Successfully Done:" },
                updated.Select(r => r.RightObjectKey + ":" + r.Message));
            // An unknown right-object type stops the call with an exception rather than adding a
            // result entry.
            var error = Assert.Throws<AuthorizationServiceException>(() => Authorization.CreateRightObjects(new List<VO_RightObject> { new VO_RightObject("NOPE", "RO3", "x", null) }));
            Assert.Equal("RightObjectTypeDoesNotExist", error.Message);
            // Exactly three access rights exist; they are sorted so the comparison does not depend
            // on order.
            Assert.Equal(new[] { AccessRightEnum.VIEW, AccessRightEnum.MODIFY, AccessRightEnum.EXECUTE }, Authorization.GetAccessRights().Select(a => a.SystemKey).OrderBy(k => k).ToArray());

            var right = BOUtility.Instance.GetObjects<Right, RightsData.Right>(new ActivationFilter(),
                new QueryDefinition().Add(new PropertyExpression("SystemKey", QueryOperatorEnum.Equal, "KEY_GROUP"))).Single();
            using (var tx = new Transaction())
            {
                var ro = BOUtility.Instance.GetObjects<RightObject, RightsData.RightObject>(new ActivationFilter(),
                    new QueryDefinition().Add(new PropertyExpression("SystemKey", QueryOperatorEnum.Equal, "RO2"))).Single();
                // This grants EXECUTE on RO2 to the KEY_GROUP right, and the matrix below must
                // report it.
                new GrandedAccessRight { Right = right, RightObject = ro, AccessRight = Authorization.GetAccessRights().Single(a => a.SystemKey == AccessRightEnum.EXECUTE) };
                tx.Commit();
            }
            // The matrix has one row per right object passed, in the order passed; RO1 has no
            // grants, so its list is empty.
            var matrix = Authorization.GetGrandedAccessRights(new List<VO_RightObject> { new VO_RightObject("BUTTON", "RO2", "Save", null), new VO_RightObject("CONTROL", "RO1", "Table", null) }, right);
            Assert.Equal("RO2", matrix[0].RightObject.SystemKey);
            Assert.Equal(AccessRightEnum.EXECUTE, matrix[0].GrandedAccessRights.Single().AccessRight.SystemKey);
            Assert.Empty(matrix[1].GrandedAccessRights);
        }

        [Fact]
        public void Email_uses_the_settings_rows_and_returns_bad_addresses()
        {
            using (var sink = new SmtpSink())
            {
                Host.As("admin");
                using (var tx = new Transaction())
                {
                    // The service reads these rows from the e-mail settings category, so they are
                    // committed before any send.
                    Setting(EmailSystemSettingConstants.SETTING_KEY_SMTPSERVER, "127.0.0.1");
                    Setting(EmailSystemSettingConstants.SETTING_KEY_SMTPPORT, sink.Port.ToString());
                    Setting(EmailSystemSettingConstants.SETTING_KEY_ENCRYPTION, "None");
                    Setting(EmailSystemSettingConstants.SETTING_KEY_SENDEREMAILADDRESS, "sender@example.com");
                    tx.Commit();
                }
                IEmailService email = new EmailService();
                var to = new List<MailAddress> { new MailAddress("good@example.com"), new MailAddress("bad@example.com") };
                Assert.Equal(new[] { "bad@example.com" }, email.SendMessage(new EmailMessage("Report", "Body text"), null, to));
                Assert.Contains(sink.Lines, l => l.Contains("MAIL FROM:<sender@example.com>"));
                Assert.Contains(sink.Lines, l => l == "Subject: Report");

                // TSL asks for an encrypted connection, which the listener does not offer
                using (var tx = new Transaction())
                {
                    // The service created above picks up the changed encryption row on its next
                    // send.
                    BOUtility.Instance.GetObjects<SystemSetting, Data.SystemSetting>(new ActivationFilter(), new QueryDefinition()
                        .Add(new PropertyExpression("SettingKey", QueryOperatorEnum.Equal, EmailSystemSettingConstants.SETTING_KEY_ENCRYPTION))).Single().SettingValue = "TSL";
                    tx.Commit();
                }
                // With encryption refused, even the good recipient comes back as failed, and no
                // message reaches the listener.
                Assert.Equal(new[] { "good@example.com" }, email.SendMessage(new EmailMessage("Again", "x"), null, to.Take(1).ToList()));
                Assert.DoesNotContain(sink.Lines, l => l == "Subject: Again");
            }
        }

        /// <summary>
        /// A SystemSetting created inside an open Transaction is enlisted there, and the caller
        /// commits it.
        /// </summary>
        static void Setting(string key, string value) =>
            new SystemSetting { SettingCategory = EmailSystemSettingConstants.SETTING_CATEGORY_EMAIL, SettingKey = key, SettingValue = value };
    }
}
