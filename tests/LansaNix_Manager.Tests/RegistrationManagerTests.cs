using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using Microsoft.VisualBasic;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LansaNix_Manager.Tests
{
    /// <summary>
    /// The Registration Manager as its user meets it on a machine without a licence database or licence seats:
    /// the form loaded, users picked in its lists and moved with its buttons, the message boxes answered.
    /// </summary>
    public sealed class RegistrationManagerTests : IDisposable
    {
        private readonly List<string> messages = new List<string>();
        private readonly Queue<MsgBoxResult> answers = new Queue<MsgBoxResult>();
        private readonly frmRegistrationManager form;

        public RegistrationManagerTests()
        {
            hit.Shared.Response.UserMessaging.Answer = (message, style) =>
            {
                messages.Add(message);
                return (style & MsgBoxStyle.YesNo) == MsgBoxStyle.YesNo ? answers.Dequeue() : MsgBoxResult.Ok;
            };
            // LansaNix.Tests runs a stand-in QuoteWerks for a moment, in a folder of its own with a licence file; loaded
            // meanwhile, the manager would take that folder for the install.
            for (DateTime end = DateTime.Now.AddSeconds(60); Process.GetProcessesByName("QuoteWerks").Any() && DateTime.Now < end;)
                Thread.Sleep(10);
            form = new frmRegistrationManager();
            Click("RegistrationManager_Load");
        }

        public void Dispose()
        {
            hit.Shared.Response.UserMessaging.Answer = null;
            form.Dispose();
        }

        private void Click(string handler)
        {
            typeof(frmRegistrationManager).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        // Registering a user needs a free seat; the licence server grants none, so the user stays unregistered.
        [Fact]
        public void Registering_a_user_is_refused_without_licence_seats()
        {
            Assert.StartsWith("Error occurred connecting to the License Database.", messages.Single());
            Assert.EndsWith("Please run the TalsaTo Registration utility.", messages.Single());

            form.lstQWUsers.Items.Add("alice");
            form.lstQWUsers.SelectedIndex = 0;
            Assert.True(form.btnRight.Enabled && !form.btnLeft.Enabled);
            Click("btnRight_Click");

            Assert.StartsWith("No more licenses are available.", messages.Last());
            Assert.Equal(new object[] { "alice" }, form.lstQWUsers.Items.Cast<object>());
            Assert.Empty(form.lstUsers.Items);

            var lic = (hit.Shared.Registration.License)typeof(frmRegistrationManager).GetField("lic", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            Assert.Equal(0, lic.getLicenseCount("", "CYRALIA"));
            Assert.Throws<InvalidOperationException>(() => new RegistrationWebService.Service1().addUser2("", "alice", "CYRALIA"));
        }

        // Removing a registered user asks first; on Yes the registration service must agree, and it refuses.
        [Fact]
        public void Removing_a_user_asks_first_and_is_refused_by_the_registration_service()
        {
            messages.Clear();
            form.lstUsers.Items.Add("O'Neil");
            form.lstUsers.SelectedIndex = 0;
            Assert.True(form.btnLeft.Enabled && !form.btnRight.Enabled);

            answers.Enqueue(MsgBoxResult.No);
            Click("btnLeft_Click");
            Assert.StartsWith("The user O'Neil is about to be removed", messages.Single());

            answers.Enqueue(MsgBoxResult.Yes);
            Click("btnLeft_Click");
            Assert.StartsWith("TalsaTo failed to connect to the Internet.", messages.Last());
            Assert.Equal(new object[] { "O'Neil" }, form.lstUsers.Items.Cast<object>());
            Assert.Empty(form.lstQWUsers.Items);
        }
    }
}
