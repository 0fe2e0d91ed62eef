namespace CalbeLorAdmin.DBSchema.PaymentCloud
{
    /// <summary>The site's organisation with the payment cloud service: its ID there and its administrator's e-mail.</summary>
    public class PaymentCloudOrganisation
    {
        public string OrganisationID { get; set; }

        public string AdminEmail { get; set; }
    }
}
