/*
 * Contract for listing conference attendees and bulk-adding uploaded people.
 */
using System.Collections.Generic;

namespace BLL.Interfaces
{
    public interface IConference
    {
        List<ViewModel.UploadTemplateViewModel> GetListPeopleToConference(decimal IdConference);
        int PeopleToConference(List<BLL.ViewModel.UploadTemplateViewModel> list);


    }
}
