// Stand-in for Unity's UnityEngine.ParticleSystem: no particles; keeps the emission switch.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}
}
