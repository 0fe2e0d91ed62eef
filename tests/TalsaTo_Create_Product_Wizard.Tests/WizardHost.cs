using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Sage.Accounting;
using Application = Sage.Accounting.Application;
using Sage.Accounting.PurchaseLedger;
using Sage.Accounting.SalesLedger;
using Sage.Accounting.Stock;
using Sage.Accounting.SystemManager;
using Sage.Accounting.TaxModule;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalsaTo.Wizards.Tests
{
    /// <summary>
    /// What a wizard meets when QuoteWerks starts it: the accounting host (stubs/Sage) with one company and its lists,
    /// the TalsaTo options files, an empty QuoteWerks document, and a user who answers the message boxes.
    /// </summary>
    internal sealed class WizardHost : IDisposable
    {
        public const string CompanyName = "Lab Instruments Ltd";

        /// <summary>Every message the wizard showed.</summary>
        public readonly List<string> Messages = new List<string>();

        /// <summary>The user's answers to the next Yes/No questions (No once they run out).</summary>
        public readonly Queue<MsgBoxResult> Answers = new Queue<MsgBoxResult>();

        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "talsato-" + Guid.NewGuid().ToString("N"));

        public WizardHost(Type wizard, string options = "", string company = CompanyName)
        {
            Seed();
            hit.QuoteWerks.ActiveDocument.Clear();
            Directory.CreateDirectory(m_dir);
            File.WriteAllText(Path.Combine(m_dir, "cit_main.xml"),
                "<options><option name=\"SageLogon\">manager</option><option name=\"SagePassword\">secret</option>" +
                "<option name=\"SageCompany\">" + company + "</option><option name=\"SageVersion\">6</option>" +
                "<option name=\"WizardCustomerCountryCode\">GB</option>" + options + "</options>");
            File.WriteAllText(Path.Combine(m_dir, "cit_doc.xml"), "<options><document type=\"Quote\"><option name=\"Address\">SoldTo</option></document></options>");
            var settings = (SettingsBase)wizard.Assembly.GetType(wizard.Namespace + ".My.MySettings").GetProperty("Default").GetValue(null, null);
            settings["ConfigFileNameMain"] = Path.Combine(m_dir, "cit_main.xml");
            settings["ConfigFileNameDoc"] = Path.Combine(m_dir, "cit_doc.xml");
            hit.Shared.Response.UserMessaging.Answer = (message, style) =>
            {
                Messages.Add(message);
                if ((style & MsgBoxStyle.YesNo) != MsgBoxStyle.YesNo) return MsgBoxResult.Ok;
                return Answers.Count > 0 ? Answers.Dequeue() : MsgBoxResult.No;
            };
            Form = (Form)Activator.CreateInstance(wizard);
        }

        public Form Form { get; private set; }

        public void Dispose()
        {
            hit.Shared.Response.UserMessaging.Answer = null;
            Form.Dispose();
            Directory.Delete(m_dir, true);
        }

        /// <summary>A control or field of the wizard by its name.</summary>
        public T Get<T>(string name)
        {
            var found = Form.Controls.Find(name, true);
            if (found.Length > 0) return (T)(object)found[0];
            return (T)Form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
        }

        public void Set(string textBox, string text)
        {
            Get<Control>(textBox).Text = text;
        }

        /// <summary>Runs a handler or step of the wizard as its button or event would.</summary>
        public object Call(string method, params object[] args)
        {
            var m = Form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (args.Length == 0 && m.GetParameters().Length == 2) args = new object[] { Form, EventArgs.Empty };
            return m.Invoke(Form, args);
        }

        /// <summary>Selects the first list entry that starts with the text.</summary>
        public void Pick(string comboBox, string start)
        {
            var combo = Get<ComboBox>(comboBox);
            combo.SelectedIndex = combo.FindString(start);
        }

        /// <summary>Types each text, in turn, into the input boxes the wizard opens, pressing their OK button.</summary>
        public void AnswerInputBoxes(params string[] texts)
        {
            var answers = new Queue<string>(texts);
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form open in System.Windows.Forms.Application.OpenForms)
                {
                    if (!open.Modal || !open.Visible) continue;
                    var controls = open.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).ToList();
                    controls.OfType<TextBox>().First().Text = answers.Dequeue();
                    if (answers.Count == 0) timer.Stop();
                    controls.OfType<Button>().First(b => b.DialogResult == DialogResult.OK || b.Text.Replace("&", "") == "OK").PerformClick();
                    return;
                }
            };
            timer.Start();
        }

        /// <summary>Reads the accounts as a user of the company does.</summary>
        public T Read<T>(Func<T> read)
        {
            var app = new Application();
            app.Connect();
            app.ActiveCompany = m_company;
            try { return read(); }
            finally { app.Disconnect(); }
        }

        private Company m_company;

        /// <summary>The accounting host as its administrator set it up: one company with its lists, a supplier, a customer and a stock item.</summary>
        private void Seed()
        {
            var company = m_company = new Company(CompanyName);
            Application.InstalledCompanies.Clear();
            Application.InstalledCompanies.Add(company);
            var app = new Application();
            app.Connect();
            app.ActiveCompany = company;
            var gb = new CountryCode { Code = "GB", Name = "United Kingdom" };
            gb.Update();
            new CountryCode { Code = "CH", Name = "Switzerland" }.Update();
            var gbp = new FinancialCurrency { Name = "Pound Sterling" };
            gbp.Update();
            gbp.CurrencyISOCode.Code = "GBP";
            var standard = new TaxCode { Code = 1, Name = "Standard", TaxRate = 17.5m };
            standard.Update();
            new Unit { Name = "Each" }.Update();
            var main = new Warehouse { Name = "Main", Description = "Main warehouse" };
            main.Update();
            var pipettes = new ProductGroup { Code = "PIP", Description = "Pipettes" };
            pipettes.Update();
            new Customer { Reference = "C0001", Name = "Alpha Labs", CountryCode = gb, DefaultTaxCode = standard }.Update();
            new Supplier { Reference = "S0001", Name = "Gamma Supplies", CountryCode = gb, DefaultTaxCode = standard }.Update();
            var item = new StockItem { Code = "PIP-100", Name = "Pipette 100", ProductGroup = pipettes };
            item.AddWarehouse(main).FreeStockAvailable = 50m;
            item.Update();
            app.Disconnect();
        }
    }
}
