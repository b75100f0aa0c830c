// Stand-in for the Vuforia AR SDK (not the real SDK): an empty namespace; the host stands in for image recognition.
namespace Vuforia
{
}
