/*
 * Declares the marker type the compiler needs for init accessors on older frameworks.
 */
namespace System.Runtime.CompilerServices {
	public class IsExternalInit {
	}
}
