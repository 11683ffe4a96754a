/*
 * Lets a sheet part store or delete itself through a caller-supplied SheetDataWriter.
 */
using ISurveyU.Data;

namespace ISurveyU.Model.Interface
{
    interface ISheetModel
    {        
        void Store(bool isUpdate, SheetDataWriter sdw);

        void Delete(SheetDataWriter sdw);
    }
}
