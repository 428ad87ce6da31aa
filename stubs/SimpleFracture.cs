// Stand-in for the SimpleFracture asset: Plane_Controler only names its type.
public class SimpleFracture : UnityEngine.MonoBehaviour { }
