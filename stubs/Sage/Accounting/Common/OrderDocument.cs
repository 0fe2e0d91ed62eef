// Stand-in for what the accounting host's sales and purchase orders share (Sage.Accounting.Common): document number
// and dates, analysis codes, confirm, post (numbering, no number twice), cancel and delete.
using System;
using System.Linq;
using Sage.ObjectStore;

namespace Sage.Accounting.Common
{
    public abstract class OrderDocument : PersistentObject
    {
        private bool m_posted;

        protected OrderDocument()
        {
            ExchangeRate = 1m;
        }

        public string DocumentNo { get; set; }
        public DateTime DocumentDate { get; set; }
        public DateTime RequestedDeliveryDate { get; set; }
        public decimal ExchangeRate { get; set; }
        public string AnalysisCode1 { get; set; }
        public string AnalysisCode2 { get; set; }
        public string AnalysisCode3 { get; set; }
        public string AnalysisCode4 { get; set; }
        public string AnalysisCode5 { get; set; }
        public string AnalysisCode6 { get; set; }

        public void Confirm(params bool[] options)
        {
            CheckSaved();
        }

        /// <summary>Numbers the document (the next number when none was given) and posts it.</summary>
        public void Post(params bool[] options)
        {
            CheckSaved();
            if (string.IsNullOrEmpty(DocumentNo))
                DocumentNo = Company.Active.NextNumber(GetType()).ToString();
            else if (Store.Current.OfType(GetType()).Any(o => o != this && o.GetType() == GetType() && ((OrderDocument)o).DocumentNo == DocumentNo))
                throw new InvalidOperationException("Document number '" + DocumentNo + "' is already in use.");
            m_posted = true;
        }

        /// <summary>Drops a document that was saved but not posted.</summary>
        public void Cancel(params bool[] options)
        {
            if (!m_posted && Store.HasCurrent && Store.Current.Contains(this))
                Delete();
        }

        private void CheckSaved()
        {
            if (!Store.Current.Contains(this))
                throw new InvalidOperationException("The document must be saved first.");
        }
    }
}
