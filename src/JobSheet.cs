/*
 * JobSheet holds one job: its cut file, the count Num, the parameter set, three OneCutData copies
 * and a placement of origin, angle and scale. A new sheet is not in edit mode, has Num 1, and
 * takes CutCtrl's standard parameter path and name.
 */
namespace CutControl
{
    public class JobSheet
    {
        public JobSheet()
        {
            IsEditting = false;
            Num = 1;
            ParaPath = CutCtrl.StandardParaNamePath;
            ParaName = CutCtrl.StandardParaName;
        }

        public string FilePath;
        public string FileName;
        public int Num;
        public string ParaPath;
        public string ParaName;
        public OneCutData FileData;
        public OneCutData Old_FileData;
        public OneCutData ShowOnly_FileData;

        public bool IsEditting = false;       //是否在编辑状态，如果是编辑状态在编辑退出后应还原编辑前的状态；
        public double Cut_OrgX = 0.0;
        public double Cut_OrgY = 0.0;
        public double Cut_Angle = 0.0;
        public double Cut_Scale = 1.0;

        public ListRelation CurRelation = ListRelation.None;
    }
}
