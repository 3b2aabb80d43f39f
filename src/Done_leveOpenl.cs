/*
 * Reveals level slots: when OpenOn is called, it waits a quarter second, then destroys the cover
 * object and enables the image for each of the first openlevel slots, up to ten. The count is kept
 * in the static openlevel, which every instance shares.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

 public class Done_leveOpenl : MonoBehaviour
{


  public GameObject[] Game2Object;
  public UnityEngine.UI.Image[] image;
 
  public static int openlevel;


  public int openN;

    void Start (){
	// Start needs an object tagged GameController that carries Done_ScorelvlNum, or the chained
	// GetComponent call throws.
	Done_ScorelvlNum number= GameObject.FindWithTag ("GameController").GetComponent<Done_ScorelvlNum>();
		number.GetNumber ();	
	}

 
  
  
  void Update(){
    // Copies the shared static count into this instance's field each frame.
    openN = openlevel;
  }

  public void OpenOn(){
   
    StartCoroutine(OpenLevels());
    Debug.Log("yes");
  }
  
  IEnumerator OpenLevels()

  {
    yield return new WaitForSeconds(0.25f);
// The checks are cumulative. With openlevel 3, only indices 0 to 2 open, and 10 or more opens all
// ten, so both arrays must hold that many entries.
if(openlevel >0){
      // The destroy delays rise slot by slot, from 1.15 to 1.45 seconds, so the covers vanish one
      // after another.
      Destroy(Game2Object[0],1.15f);
      image[0].enabled = true;
    }
if(openlevel >1){
      Destroy(Game2Object[1],1.17f);
      image[1].enabled = true;
    }
if(openlevel >2){
      Destroy(Game2Object[2],1.19f);
      image[2].enabled = true;
    }
if(openlevel >3){
      Destroy(Game2Object[3],1.22f);
      image[3].enabled = true;
    }
      if(openlevel >4){
      Destroy(Game2Object[4],1.24f);
      image[4].enabled = true;
    }
if(openlevel >5){
      Destroy(Game2Object[5],1.26f);
      image[5].enabled = true;
    }
if(openlevel >6){
      Destroy(Game2Object[6],1.28f);
      image[6].enabled = true;
    }
      if(openlevel >7){
      Destroy(Game2Object[7], 1.35f);
      image[7].enabled = true;
    }
if(openlevel >8){
      Destroy(Game2Object[8], 1.4f);
      image[8].enabled = true;
    }
      if(openlevel >9){
      Destroy(Game2Object[9], 1.45f);
      image[9].enabled = true;
    }
      


  }
  
}
