namespace hit.CRM
{
    /// <summary>
    /// A contact of a quote: the company account, its address and the person's phone numbers. The accounts link
    /// creates customers and suppliers from it and writes back what the accounts made of it.
    /// </summary>
    public class Contact
    {
        public string CompanyAccount { get; set; }
        public string CompanyName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string FullName { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string Address3 { get; set; }
        /// <summary>The city.</summary>
        public string Address4 { get; set; }
        /// <summary>The county.</summary>
        public string Address5 { get; set; }
        public string Postcode { get; set; }
        public string Country { get; set; }
        /// <summary>The country's code, or "LINK" to have it looked up from Country.</summary>
        public string CountryCode { get; set; }
        public int Currency { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string PhoneExt { get; set; }
        public string Fax { get; set; }
        public string FaxExt { get; set; }
        public string Mobile { get; set; }
        public string OrderPriority { get; set; }
    }
}
