// Stand-ins for the engine's image effects (not the effects themselves): nothing is drawn, and each
// keeps only the fields that the scripts in src/ set.
public class Vignetting : UnityEngine.MonoBehaviour { }
public class VortexEffect : UnityEngine.MonoBehaviour { }
public class Crease : UnityEngine.MonoBehaviour { }
public class MotionBlur : UnityEngine.MonoBehaviour { }
public class SunShafts : UnityEngine.MonoBehaviour { }
public class GlobalFog : UnityEngine.MonoBehaviour { }
public class BlurEffect : UnityEngine.MonoBehaviour { }
public class DepthOfFieldScatter : UnityEngine.MonoBehaviour { }
public class Fisheye : UnityEngine.MonoBehaviour { }

public class NoiseEffect : UnityEngine.MonoBehaviour
{
	public float grainIntensityMin, grainIntensityMax;
}

public class GrayscaleEffect : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D textureRamp;
}

public class GlowEffect : UnityEngine.MonoBehaviour
{
	public float glowIntensity;
}
