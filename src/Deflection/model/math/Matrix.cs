/*
 * Adds vector2 into vector1 in place; vector2 must be at least as long as vector1.
 */
namespace ixtaro.framer
{
	public class Matrix
	{
		public static void vectorAdd(double[] vector1,double[] vector2)
		{
			for(var i=0;i<vector1.Length;i++)
			{
				vector1[i]+=vector2[i];
			}
		}
	}
}
