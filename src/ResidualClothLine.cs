/*
 * Stores one line segment from (SX, SY) to (EX, EY) with an IsOutLine flag; the constructor zeroes
 * all four coordinates and clears the flag.
 */
namespace CutControl
{
  public  class ResidualClothLine
    {
        public double SX;
        public double SY;
        public double EX;
        public double EY;

        public bool IsOutLine = false;
        public ResidualClothLine()
        {
            this.SX = 0;
            this.SY = 0;
            this.EX = 0;
            this.EY = 0;
            this.IsOutLine = false;
        }
    }
}
