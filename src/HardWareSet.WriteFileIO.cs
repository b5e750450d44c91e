/*
 * Maps between integer indices and IODevice values and writes IO settings through the shared
 * inifile_IOCard, which is created on first write and reused afterwards. Both writers run
 * CreatPath_IO first and Writeio last.
 */
using System.Windows.Forms;
using CutControl;
using System.Xml.Serialization;
using System.IO;
using adtoCommon;
namespace CutControl
{
    public partial class HardWareSet : Form
    {

         /// <summary>
         /// 0 gives MotionCard, 1 IOCard, 2 None; any other number, such as 5, falls back to
         /// IOCard.
         /// </summary>
         private IODevice getDevice(int num)
         {
             switch (num)
             {
                 case 0:
                     return IODevice.MotionCard;
                 case 1:
                     return IODevice.IOCard;
                 case 2:
                     return IODevice.None;
                 default:
                     return IODevice.IOCard;
             }
         }
         private int setDevice(IODevice value)
         {
             switch (value)
             {
                 case IODevice.MotionCard:
                     return 0;
                 case IODevice.IOCard:
                     return 1;
                 case IODevice.None:
                     return 2;

                 // An unlisted value yields 0, which getDevice reads back as MotionCard.
                 default:
                     return 0;
             }
         }
         public void WriteFileIO()
         {
             CreatPath_IO();
             if (inifile_IOCard == null)
                 inifile_IOCard = new IniFile(Path_IOCard);
             Writeio();

         }
         public void WriteFileIO(string path)
         {
             CreatPath_IO();
             // An existing IniFile is only repointed, so later parameterless writes also use this
             // path.
             if (inifile_IOCard == null)
                 inifile_IOCard = new IniFile(path);
             else
                 inifile_IOCard.Path = path;
             Writeio();
         }
    }

}
