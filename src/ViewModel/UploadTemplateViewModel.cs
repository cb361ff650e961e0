/*
 * One uploaded attendee row: names, national code and conference Id.
 */
namespace BLL.ViewModel
{
    public class UploadTemplateViewModel
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string NationalCode { get; set; }
        public decimal IdConference { get; set; }
    }
}
