/*
 * Holds an integer 3D position; ToString joins the axes with pipes, so (3, 4, 0) gives "3|4|0".
 */
namespace Project_habSock3t.Components
{
    public class Vector3
    {
        public int X;
        public int Y;
        public int Z;

        public Vector3(int _X, int _Y, int _Z)
        {
            this.X = _X;
            this.Y = _Y;
            this.Z = _Z;
        }

        public override string ToString()
        {
            return this.X + "|" + this.Y + "|" + this.Z;
        }
    }
}
