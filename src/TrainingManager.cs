/*
 * Holds a single scene-wide instance, set in Start and returned by GetInstance. ShowTrainingStep
 * takes step numbers 1 to 4; each case in its switch runs no statements, and any other number
 * matches no case.
 */
using UnityEngine;

public class TrainingManager : MonoBehaviour {
	private const int TRAINING_STEP_1 = 1;
	private const int TRAINING_STEP_1_EXT = 2;
	private const int TRAINING_STEP_2 = 3;
	private const int TRAINING_STEP_2_EXT = 4;

	private static TrainingManager _instance;

	
	// Use this for initialization
	void Start () {
		_instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	}


	public static TrainingManager GetInstance ()
	{
		return _instance;
	}



	public void ShowTrainingStep(int step)
	{
		switch(step)
		{
		case TRAINING_STEP_1:

			break;
			
		case TRAINING_STEP_1_EXT:
			
			break;
			
		case TRAINING_STEP_2:
			
			break;			 
			
		case TRAINING_STEP_2_EXT:
			
			break;
			

		}
	}

}
