using UnityEngine;

namespace GallaVex.BattleTrain { 
public class TrainColor : MonoBehaviour {

		[HideInInspector]
		private ColorSliderHue  colHue;
		[HideInInspector]
		private RailwaysSplineManager rail;
		[HideInInspector]
		private Renderer [] rend;
		[HideInInspector]
		public int trainIndex;
		[SerializeField]
		public Material damMat;
		[HideInInspector]
		public ProceduralMaterial trainSubstance;
		
		// Color variables
		[Header("---themeColor...")]
		[Space(10)]
		[SerializeField]
		public Color trainColor=Color.white;
		[HideInInspector]
		public string [] mtlName=new string [2];
	
	void Start () {

		rail=FindObjectOfType<RailwaysSplineManager>();
		colHue=FindObjectOfType<ColorSliderHue>();
		rend = GetComponentsInChildren<Renderer>();
		// in order to not confuse with a list lets insert the mat name again.
		// name order ( For the rocket are diferents "x-body_(....)") set body
		string [] mtlName1 = gameObject.name.Split(new char[]{'-'});
		mtlName[0]=mtlName1[0]+"_customColor_mtl (Instance)";
		mtlName[1]=mtlName1[0]+"_customColor_mtl";

		// Wheel color 
		trainSubstance=rend[0].material as ProceduralMaterial;
		
		
		// Splite the name to decide what kind of trin is it
		string [] nameA = transform.name.Split(new char[]{'-'});
		

		//-----------------Color Hue set first color
		// I Didn't add the colors in the array because in reality this wagons are split in every rail, and every rail has a color associated with itself.
		if(colHue!=null )
		{
			setWagonColor(rail.trainColor);
		}
		else
		{
			setWagonColor(rail.trainColor);
		}
		
		// Set Initial color
		trainColor=rail.trainColor;

		// Other details(Wheels) they didn't use the normal material but the procedural.
		setWagonColor(trainColor);
		SetSubstanceColor(trainColor);
	}

	public void SetSubstanceColor(Color col){
		
		if(trainSubstance==null)
		{
			// Procedural... isn't all theame in this case
			return;
		}
		
		// Will find the substance attached in the shared material and then it will set the color in the procedural. the wheels
		// or another procedural item will inherit the tex & normal of the wheels
		trainSubstance.SetProceduralColor("customColor",col);
		
		for (int a = 1; a < rend.Length; a++) {
			
			ProceduralMaterial tempMat = rend[a].material as ProceduralMaterial;
			if(tempMat!=null)
			{
				rend[a].sharedMaterial=trainSubstance;
			}
		}
		
		// Create all of the texture in run time
		trainSubstance.RebuildTexturesImmediately();
		
	}
	
	public void setWagonColor(Color col) {
		
		// Exeption for the wagons.
		foreach(Renderer ren in rend)
		{
			// We need the exact color and flame propertyes
			Material [] matsW= ren.materials;
			for (int m = 0; m < matsW.Length; m++) {
				
				if(matsW[m].name.Equals(mtlName[0]) || matsW[m].name.Equals(mtlName[1]))
				{
					matsW[m].SetVector("_Color",col);
				}
			}
			
		}
		
	}
	
	public void SetDamageMaterial()
	{
		
		foreach (Renderer ren in rend) {
			if(ren.gameObject.GetComponent<MeshRenderer>()!=null)
			{
				// Damage materials will be local, only for some of the items
				ren.sharedMaterial=damMat;
			}
		}
	}
}
}
