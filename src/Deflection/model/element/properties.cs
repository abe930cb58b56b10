/*
 * Section and material values read by beam. E, area and secondAreaMoment drive the axial and
 * bending stiffness. shearArea and modulusG enter only the shear constant, so a zero in either
 * makes that constant infinite.
 */
namespace ixtaro.framer
{
	class properties
	{
		private double _modulusE;
		public double modulusE { get => this._modulusE; set => this._modulusE=value;}
		private double _modulusG;
		public double modulusG { get => this._modulusG; set => this._modulusG=value;}
		private double _height;
		public double height { set => this._height=value;}
		private double _area;
		public double area { get => this._area; set => this._area=value;}
		private double _shearArea;
		public double shearArea { get => this._shearArea; set => this._shearArea=value;}
		private double _secondAreaMoment;
		public double secondAreaMoment { get => this._secondAreaMoment; set => this._secondAreaMoment=value;}
	}
}
