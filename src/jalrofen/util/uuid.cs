/*
 * Declares an empty internal class with no members.
 */
using System.Runtime.CompilerServices;
namespace jalrofen.util {
    class UuidService {
    }
}
