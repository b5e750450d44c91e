namespace CutControl
{
    /// <summary>
    /// 样片头部文本：DxfName 是 TEXT 实体里的关键字（如 "size:"），Name 是其后的内容，
    /// 以及文字的插入点、字高、角度和 51 组码（倾斜角）。
    /// </summary>
    public class DXF_ASTM_TEXT
    {
        public string DxfName;
        public string Name = "";
        public bool isHasData = false;
        public double X, Y;
        public double FontHeight = 1;
        public double FontAngle = 0;
        public double code51 = 1;

        public DXF_ASTM_TEXT(string dxfName)
        {
            DxfName = dxfName;
        }
    }

    /// <summary>
    /// DXF_ASTM.Locus 的元素；两个读取器都只清空该表，不向其中添加。
    /// </summary>
    public class DXF_ASTM_Locus
    {
    }

    /// <summary>
    /// DXF 实体名（小写，readTwoLine 已把读入的文本转为小写）。
    /// </summary>
    public static class AllElement
    {
        public const string Polyline = "polyline";
        public const string Line = "line";
        public const string Point = "point";
        public const string Text = "text";
    }
}
