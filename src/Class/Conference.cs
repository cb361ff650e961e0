/*
 * Links uploaded people to conferences and lists them back. PeopleToConference passes each row to
 * the context's NationalCodeToConference with one shared timestamp and gathers the returned values
 * into a semicolon-joined string. GetListPeopleToConference reads the list through a stored
 * procedure via the Dapper helper.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;

namespace BLL.Class
{
    public class Conference : Interfaces.IConference
    {
        private readonly IDapper dapper;
        protected DAL.Entities.BarCodeContext db;
        private readonly Config.IParameterSetting ipar;

        public Conference(DAL.Entities.BarCodeContext _db, IDapper _dapper, BLL.Config.IParameterSetting _ipar)
        {
            db = _db;
            dapper = _dapper;
            ipar = _ipar;
        }
        public int PeopleToConference(List<BLL.ViewModel.UploadTemplateViewModel> list)
        {
            // Captured once, so every row of one upload carries the same time.
            DateTime dateTime = DateTime.Now;
            string tmp = "";
            foreach (var item in list)
            {
                // The separator is added only once tmp is non-empty, so results "a" and "b" give
                // "a;b".
                if (tmp == "")
                {

                    tmp += db.NationalCodeToConference(item.NationalCode, item.IdConference, item.FirstName,
                        item.LastName, dateTime);
                }
                else
                {
                    tmp += ";" + db.NationalCodeToConference(item.NationalCode, item.IdConference, item.FirstName,
                        item.LastName, dateTime);
                }



            }
            var list2 = tmp.Split(';', StringSplitOptions.RemoveEmptyEntries);

            return 0;
        }
        public List<BLL.ViewModel.UploadTemplateViewModel> GetListPeopleToConference(decimal IdConference)
        {
            var param = new DynamicParameters();
            param.Add("@IdConference", IdConference);

            // Dapper maps result columns to view-model properties by name.
            var data = dapper.GetAll<BLL.ViewModel.UploadTemplateViewModel>("Conference_GetPeopleList", param, CommandType.StoredProcedure);
            return data;
        }
    }
}
