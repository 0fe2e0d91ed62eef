/*
 * Exercises the generic Wizard with an Order as the parameters all pages share. The constructor
 * adds three pages, two of which log their lifecycle into Order.Log and set the buttons through
 * UpdateButtons events, and it records the wizard's click events into events. Run shows the wizard
 * modally and plays a script from a timer inside its message loop, so tests check visibility,
 * titles and button states as a user sees them. After the dialog closes, tests compare the
 * recorded event and lifecycle order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CalbeLorAdmin.Controls.Wizard;
using Xunit;

namespace CalbeLorAdmin.Controls.Wizard.Tests
{
    public class Order
    {
        /// <summary>
        /// Set by the test to let ProductPage.PageValidate pass.
        /// </summary>
        public bool ProductChosen;
        /// <summary>
        /// Pages append enter, leave and validate entries, so tests can assert the lifecycle order.
        /// </summary>
        public List<string> Log = new List<string>();
    }

    /// <summary>a Form page, the way the add-on wizard pages are written</summary>
    public class WelcomePage : WizardFormPage<Order>, IWizardPage
    {
        public WelcomePage()
        {
            Text = "Welcome";
            Controls.Add(new Label { Text = "This wizard places an order.", AutoSize = true, Left = 10, Top = 10 });
        }

        public event UpdateButtonsEventHandler UpdateButtons;
        public void OnUpdateButtons(UpdateButtonsEventArgs args) { if (UpdateButtons != null) UpdateButtons(this, args); }
        /// <summary>
        /// Entering sends CantGoBack, which is why Previous is disabled on the first page.
        /// </summary>
        public void PageEnter() { Parameters.Log.Add("enter Welcome"); OnUpdateButtons(UpdateButtonsEventArgs.CantGoBack); }
        public bool PageValidate() { return true; }
        public void PageLeave() { Parameters.Log.Add("leave Welcome"); OnUpdateButtons(UpdateButtonsEventArgs.AllDisabledOnPageLeave); }
    }

    /// <summary>a control page that keeps the user until a product is chosen</summary>
    public class ProductPage : WizardControlPage<Order>, IWizardPage
    {
        public event UpdateButtonsEventHandler UpdateButtons;
        public void OnUpdateButtons(UpdateButtonsEventArgs args) { if (UpdateButtons != null) UpdateButtons(this, args); }
        public void PageEnter() { Parameters.Log.Add("enter Product"); OnUpdateButtons(UpdateButtonsEventArgs.MiddleStateOnPageEnter); }
        /// <summary>
        /// Returning false keeps the user on the page, which shows as a validate entry with no
        /// leave after it.
        /// </summary>
        public bool PageValidate() { Parameters.Log.Add("validate Product"); return Parameters.ProductChosen; }
        public void PageLeave() { Parameters.Log.Add("leave Product"); }
    }

    /// <summary>a plain control page: the form sets its buttons</summary>
    public class SummaryPage : WizardControlPage<Order>
    {
    }

    public class WizardTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with a fresh wizard,
        /// pages and events.
        /// </summary>
        Wizard<Order> wizard = new Wizard<Order>();
        WelcomePage welcome = new WelcomePage();
        ProductPage product = new ProductPage();
        SummaryPage summary = new SummaryPage();
        List<string> events = new List<string>();

        public WizardTests()
        {
            wizard.WizardTitle = "Order wizard";
            wizard.AddPage(welcome);
            wizard.AddPage(product, "Product");
            wizard.AddPage(summary, "Summary");
            wizard.OnNextClick += (s, e) => events.Add("next");
            wizard.OnPreviousClick += (s, e) => events.Add("previous");
            wizard.OnFinishClick += (s, e) => events.Add("finish " + e.Parameters.ProductChosen);
            // Counts the cancel entries so far: Cancel is set only on the first click, so the
            // first cancel is refused and the second closes the dialog.
            wizard.OnCancelClick += (s, e) => { events.Add("cancel"); e.Cancel = events.Count(x => x == "cancel") == 1; };
            // Keeps the help path from CalbeLorAdmin.chm on, e.g. a path ending
            // \CalbeLorAdmin.chm::/WelcomePage.htm records CalbeLorAdmin.chm::/WelcomePage.htm,
            // independent of the install folder.
            wizard.OnWizardHelpRequested += (s, e) => events.Add("help " + e.HelpTopic.FullPath.Substring(e.HelpTopic.FullPath.LastIndexOf("CalbeLorAdmin.chm")));
        }

        Button Button(string name)
        {
            // Searches the form hosting the pages; Single fails if no control or more than one has
            // the name.
            return (Button)welcome.TopLevelControl.Controls.Find(name, true).Single();
        }

        string Title()
        {
            return welcome.TopLevelControl.Controls.Find("lblPageTitle", true).Single().Text;
        }

        /// <summary>
        /// shows the wizard and runs the script inside its message loop, as a user's clicks would
        /// </summary>
        DialogResult Run(Action script)
        {
            Exception failure = null;
            // A WinForms timer ticks on the UI thread once the modal loop runs; it stops itself so
            // the script runs only once.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                try { script(); }
                catch (Exception ex) { failure = ex; ((Form)welcome.TopLevelControl).Close(); }
            };
            timer.Start();
            DialogResult result = wizard.ShowDialog();
            if (failure != null)
                throw new Xunit.Sdk.XunitException(failure.ToString());
            return result;
        }

        [Fact]
        public void User_steps_through_the_pages_and_finishes()
        {
            DialogResult result = Run(() =>
            {
                Assert.True(welcome.Visible);
                Assert.Equal("Welcome", Title());
                Assert.False(Button("btnPrevious").Enabled);

                Button("btnNext").PerformClick();
                Assert.True(product.Visible);
                Assert.False(welcome.Visible);
                Assert.Same(wizard.Parameters, product.Parameters);

                // no product chosen yet: the page keeps the user
                Button("btnNext").PerformClick();
                Assert.True(product.Visible);

                wizard.Parameters.ProductChosen = true;
                Button("btnNext").PerformClick();
                Assert.True(summary.Visible);
                Assert.Equal("Summary", Title());
                Assert.False(Button("btnNext").Enabled);
                Assert.True(Button("btnFinish").Enabled);

                Button("btnPrevious").PerformClick();
                Assert.True(product.Visible);
                Button("btnNext").PerformClick();
                Button("btnFinish").PerformClick();
            });

            Assert.Equal(DialogResult.OK, result);
            // A Next refused by PageValidate raises no next event, so three Next clicks before
            // Previous give two entries; the log shows Previous runs no validation.
            Assert.Equal(new[] { "next", "next", "previous", "next", "finish True" }, events);
            Assert.Equal(new[] { "enter Welcome", "leave Welcome", "enter Product", "validate Product",
                "validate Product", "leave Product", "enter Product", "validate Product", "leave Product" },
                wizard.Parameters.Log);
        }

        [Fact]
        public void Hidden_page_is_skipped_and_cancel_can_be_refused()
        {
            // Hides index 1, the product page, before showing, so Next goes straight from Welcome
            // to Summary and the orientation panel shows two steps.
            wizard.HidePage(1);
            DialogResult result = Run(() =>
            {
                var steps = welcome.TopLevelControl.Controls.Find("pnlOrientation", true).Single().Controls;
                Assert.Equal(2, steps.Cast<Control>().Count(c => c.Visible));

                Button("btnNext").PerformClick();
                Assert.True(summary.Visible);
                Assert.False(product.Visible);
                Button("btnPrevious").PerformClick();
                Assert.True(welcome.Visible);
                Button("btnHelp").PerformClick();

                // the first cancel handler refuses, the second lets the wizard close
                Button("btnCancel").PerformClick();
                Assert.True(welcome.Visible);
                Button("btnCancel").PerformClick();
            });

            Assert.Equal(DialogResult.Cancel, result);
            Assert.Equal(new[] { "next", "previous", "help CalbeLorAdmin.chm::/WelcomePage.htm", "cancel", "cancel" }, events);
            Assert.DoesNotContain("enter Product", wizard.Parameters.Log);
        }
    }
}
