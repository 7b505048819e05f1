/*
 * Builds the level's track from 2-unit-wide slope pieces of seven types (0–6), adding new pieces
 * ahead as older ones enter this object's trigger. Start lays 13 pieces, and each Track collider
 * that enters is destroyed while Track() places a new piece 26 units further on, until x 1996,
 * where Finish() places the finish. The running height y carries each piece's rise or fall into
 * the next, and the type chosen keeps y inside a band that changes every 100 units.
 * OnTriggerEnter2D sets the shared pos before Track or Finish reads it.
 */
using UnityEngine;


public class BGLooper : MonoBehaviour {
	
/// <summary>
/// Type of the piece being placed: types 0, 1 and 5 raise y for the next piece, 3, 4 and 6 lower
/// it, and 2 is flat.
/// </summary>
private int tracknum;
/// <summary>
/// Type of the previous piece, whose height change is added to y before the next type is chosen.
/// </summary>
private int tracknumOld;
	
float y = 0;
float pieceY = 0f;
float pickupOffsetY = 0f;
/// <summary>
/// Count of 2-unit pieces kept ahead; the extra 2 added in OnTriggerEnter2D makes the 26-unit jump.
/// </summary>
private int numBGPanels = 12;
	
public GameObject Track00Prefab;
public GameObject Track01Prefab;
public GameObject Track02Prefab;
public GameObject Track03Prefab;
public GameObject Track04Prefab;
public GameObject Track05Prefab;
public GameObject Track06Prefab;
	
public GameObject SandTimePrefab;
public GameObject FinishPrefab;
	
public GameObject[] tracks;
Vector3 pos;
	
float nextPickupX = 100f;
	
void Start() {
		
	// x is raised before use, so pieces land at -4, -2 … 20: 13 pieces spanning 26 units.
	int x = -6;
	nextPickupX = 100;
		
	for (int i=0; i<13; i++)
	{
		x+=2;
			
		// The x > 4 test keeps the default tracknumOld of 0 from raising the first piece.
		if(tracknumOld == 0 && x > 4) y = y+0.48f;
		if(tracknumOld == 1 && x > 4) y = y+0.735f;
		if(tracknumOld == 3 && x > 4) y = y-1.08f;
		if(tracknumOld == 4 && x > 4) y = y-0.48f;
		if(tracknumOld == 5 && x > 4) y = y+1.08f;
		if(tracknumOld == 6 && x > 4) y = y-0.735f;

		// Above the band the result is flat or falling; Range(2,4) gives 2 or 3, and 3 is remapped
		// to 4.
		if(y > 0.5f)
		{
		   tracknum = Random.Range(2,4);
		   if(tracknum == 3) {tracknum = 4;}
		}
		
		if(y < -0.5f)
		{
		   tracknum = Random.Range(0,2);
		   if(tracknum == 1) {tracknum = 2;}
		}
		
		// The remaps chain, so a draw of 1 becomes 2 and then 4: the result is 0 one time in
		// three, otherwise 4. When y is exactly ±0.5 no branch matches and the previous type is
		// reused.
		if(y > -0.5f && y < 0.5f)
		{
		   tracknum = Random.Range(0,3);
		   if(tracknum == 1) {tracknum = 2;}
		   if(tracknum == 2) {tracknum = 4;}
		}
		
		// Overrides the choice so that the pieces up to x 6 form a flat start.
		if(x <= 6) {tracknum = 2;}
		
		tracknumOld = tracknum;
		
		// Each vertical offset is about half the height change its type adds to y, for example
		// 0.24 against 0.48.
		if(tracknum == 0) Instantiate (Track00Prefab, new Vector3(x,0.24f+y,-1), Quaternion.identity);
		if(tracknum == 1) Instantiate (Track01Prefab, new Vector3(x,0.37f+y,-1), Quaternion.identity);
		if(tracknum == 2) Instantiate (Track02Prefab, new Vector3(x,0+y,-1), Quaternion.identity);
		if(tracknum == 3) Instantiate (Track03Prefab, new Vector3(x,-0.53f+y,-1), Quaternion.identity);
		if(tracknum == 4) Instantiate (Track04Prefab, new Vector3(x,-0.24f+y,-1), Quaternion.identity);
		if(tracknum == 5) Instantiate (Track05Prefab, new Vector3(x,0.53f+y,-1), Quaternion.identity);
		if(tracknum == 6) Instantiate (Track06Prefab, new Vector3(x,-0.37f+y,-1), Quaternion.identity);
			
	}
		
}
	
void OnTriggerEnter2D(Collider2D collider)
{
	// With 2-unit pieces, pos ends up 24 units (12 panels) ahead of the collider.
	float horzExtent = 2f;
	pos = collider.transform.position;
	pos.x += horzExtent * numBGPanels;
		
	if(collider.tag == "Track") 
	{
		// Two more units put the new piece just past the last one: the piece at -4 produces one at
		// 22, after the piece at 20.
		pos.x += 2f;
			
		// Pieces sit at even x, so 1996 is reached exactly; past it no new piece is made and
		// passed pieces are only removed.
		if(pos.x < 1996f)
		{
		  Track();
		}
		
		if(pos.x == 1996f)
		  {
		    Finish();
		  }
			
		// The passed piece is replaced by the one generated ahead.
		Destroy(collider.gameObject);
	}
		
	// Time pickups are destroyed, not recycled; everything else that is neither Track nor
	// SandTime is moved forward.
	else if(collider.tag == "SandTime")
	{
	  Destroy(collider.gameObject);	
	}else
		
	collider.transform.position = pos;
}
	
	
    /// <summary>
    /// Chooses and places one new piece at pos.x from the shared y and tracknumOld, and drops a
    /// time pickup when pos.x reaches nextPickupX.
    /// </summary>
    void Track()
	{
		// pos.x is at least 22 here, so the previous piece's change is always applied.
		if(tracknumOld == 0 && pos.x > 4) y = y+0.48f;
		if(tracknumOld == 1 && pos.x > 4) y = y+0.735f;
		if(tracknumOld == 3 && pos.x > 4) y = y-1.11f;
		if(tracknumOld == 4 && pos.x > 4) y = y-0.48f;
		if(tracknumOld == 5 && pos.x > 4) y = y+1.11f;
		if(tracknumOld == 6 && pos.x > 4) y = y-0.735f;
		
		// Each 100-unit segment has its own band for y. Above the band the draw gives falling
		// types, plus flat in most segments; below it, rising types, plus flat up to x 900; inside
		// it, any type. Comparisons are strict, so when pos.x is a multiple of 100, or y equals a
		// band edge, no branch matches and the previous type repeats.
		if(pos.x < 100)
		{
			if(y > 0.5f)
			{
			   tracknum = Random.Range(2,4);
			   if(tracknum == 3) {tracknum = 4;}
			}
			
			if(y < -0.5f)
			{
			   tracknum = Random.Range(0,2);
			   if(tracknum == 1) {tracknum = 2;}
			}
			
			if(y > -0.5f && y < 0.5f)
			{
			   tracknum = Random.Range(0,3);
			   if(tracknum == 1) {tracknum = 2;}
			   if(tracknum == 2) {tracknum = 4;}
			}	
		}
		
		
		if(pos.x > 100f && pos.x < 200f)
		{
			if(y > 1.5f)
			{
			   // The remaps chain: 3 becomes 4 and then 6, and 4 becomes 6, so the result is 2 one
			   // time in three, otherwise 6.
			   tracknum = Random.Range(2,5);
				if(tracknum == 3) {tracknum = 4;}
				if(tracknum == 4) {tracknum = 6;}
			}
			
			if(y < 0.5f)
			{
			   tracknum = Random.Range(0,3);
			}
			
			if(y > 0.5f && y < 1.5f)
			{
			   tracknum = Random.Range(0,5);
				if(tracknum == 3) {tracknum = 4;}
				if(tracknum == 4) {tracknum = 6;}
			}	
		}
		
		if(pos.x > 200f && pos.x < 300f)
		{
			if(y > 2.5f)
			{
			   tracknum = Random.Range(2,5);
				if(tracknum == 3) {tracknum = 4;}
				if(tracknum == 4) {tracknum = 6;}
			}
			
			if(y < 1.5f)
			{
			   tracknum = Random.Range(0,3);
			}
			
			if(y > 1.5f && y < 2.5f)
			{
			   tracknum = Random.Range(0,5);
				if(tracknum == 3) {tracknum = 4;}
				if(tracknum == 4) {tracknum = 6;}
			}	
		}
		
		if(pos.x > 300f && pos.x < 400f)
		{
			if(y > 6f)
			{
			   // 2 to 5 with 5 remapped to 6: flat or one of the three falling types, evenly.
			   tracknum = Random.Range(2,6);
				if(tracknum == 5) {tracknum = 6;}
			}
			
			if(y < 3f)
			{
			   // 0 to 3 with 3 remapped to 5: flat or one of the three rising types.
			   tracknum = Random.Range(0,4);
				if(tracknum == 3) {tracknum = 5;}
			}
			
			if(y > 3f && y < 6f)
			{
			   tracknum = Random.Range(0,7);
			}	
		}
		
		if(pos.x > 400f && pos.x < 500f)
		{
			if(y > 10f)
			{
			   tracknum = Random.Range(2,6);
				if(tracknum == 5) {tracknum = 6;}
			}
			
			if(y < 6f)
			{
			   tracknum = Random.Range(0,4);
				if(tracknum == 3) {tracknum = 5;}
			}
			
			if(y > 6f && y < 10f)
			{
			   tracknum = Random.Range(0,7);
			}	
		}
		
		if(pos.x > 500f && pos.x < 600f)
		{
			if(y > 18f)
			{
			   tracknum = Random.Range(2,6);
				if(tracknum == 5) {tracknum = 6;}
			}
			
			if(y < 10f)
			{
			   tracknum = Random.Range(0,4);
				if(tracknum == 3) {tracknum = 5;}
			}
			
			if(y > 10f && y < 18f)
			{
			   tracknum = Random.Range(0,7);
			}	
		}
		
		if(pos.x > 600f && pos.x < 700f)
		{
			if(y > 25f)
			{
			   tracknum = Random.Range(2,6);
				if(tracknum == 5) {tracknum = 6;}
			}
			
			if(y < 18f)
			{
			   tracknum = Random.Range(0,4);
				if(tracknum == 3) {tracknum = 5;}
			}
			
			if(y > 18f && y < 25f)
			{
			   tracknum = Random.Range(0,7);
			}	
		}
		
		if(pos.x > 700f && pos.x < 800f)
		{
			// Starting the range at 3 leaves out flat, so track above this band always turns down.
			if(y > 5)
			{
			   tracknum = Random.Range(3,6);
				if(tracknum == 5) {tracknum = 6;}
			}
			
			if(y < 0f)
			{
			   tracknum = Random.Range(0,4);
				if(tracknum == 3) {tracknum = 5;}
			}
			
			if(y > 0f && y < 5f)
			{
			   tracknum = Random.Range(0,7);
			}	
		}
		
		if(pos.x > 800f && pos.x < 900f)
		{
			if(y > 20f)
			{
			   tracknum = Random.Range(2,6);
				if(tracknum == 5) {tracknum = 6;}
			}
			
			if(y < 15f)
			{
			   tracknum = Random.Range(0,4);
				if(tracknum == 3) {tracknum = 5;}
			}
			
			if(y > 15f && y < 20f)
			{
			   tracknum = Random.Range(0,7);
			}	
		}
		
		if(pos.x > 900f && pos.x < 1000f)
		{
			if(y > 33f)
			{
			   tracknum = Random.Range(2,6);
				if(tracknum == 5) {tracknum = 6;}
			}
			
			if(y < 25f)
			{
			   // 0 to 2 with 2 remapped to 5: one of the three rising types, never flat.
			   tracknum = Random.Range(0,3);
				if(tracknum == 2) {tracknum = 5;}
			}
			
			if(y > 25f && y < 33f)
			{
			   tracknum = Random.Range(0,7);
			}	
		}
		
		if(pos.x > 1000f && pos.x < 1100f)
		{
			if(y > 15f)
			{
			   tracknum = Random.Range(3,6);
				if(tracknum == 5) {tracknum = 6;}
			}
			
			if(y < 10f)
			{
			   tracknum = Random.Range(0,3);
				if(tracknum == 2) {tracknum = 5;}
			}
			
			if(y > 10f && y < 15f)
			{
			   tracknum = Random.Range(0,7);
			}	
		}
		
		if(pos.x > 1100f && pos.x < 1200f)
		{
			if(y > 10f)
			{
			   tracknum = Random.Range(2,6);
				if(tracknum == 5) {tracknum = 6;}
			}
			
			if(y < 5f)
			{
			   tracknum = Random.Range(0,3);
				if(tracknum == 2) {tracknum = 5;}
			}
			
			if(y > 5f && y < 10f)
			{
			   tracknum = Random.Range(0,7);
			}	
		}
		
		if(pos.x > 1200f && pos.x < 1300f)
		{
			if(y > 5f)
			{
			   tracknum = Random.Range(2,6);
				if(tracknum == 5) {tracknum = 6;}
			}
			
			if(y < -0.5f)
			{
			   tracknum = Random.Range(0,3);
				if(tracknum == 2) {tracknum = 5;}
			}
			
			if(y > -0.5f && y < 5f)
			{
			   tracknum = Random.Range(0,7);
			}	
		}
		
		if(pos.x > 1300f && pos.x < 1400f)
		{
			if(y > 33f)
			{
			   tracknum = Random.Range(2,6);
				if(tracknum == 5) {tracknum = 6;}
			}
			
			if(y < 25f)
			{
			   tracknum = Random.Range(0,3);
				if(tracknum == 2) {tracknum = 5;}
			}
			
			if(y > 25f && y < 33f)
			{
			   tracknum = Random.Range(0,7);
			}	
		}
		
		if(pos.x > 1400f && pos.x < 1500f)
		{
			if(y > 1f)
			{
			   tracknum = Random.Range(3,6);
				if(tracknum == 5) {tracknum = 6;}
			}
			
			if(y < -1f)
			{
			   tracknum = Random.Range(0,3);
				if(tracknum == 2) {tracknum = 5;}
			}
			
			if(y > -1f && y < 1f)
			{
			   tracknum = Random.Range(0,7);
			}	
		}
		
		if(pos.x > 1500f && pos.x < 1600f)
		{
			if(y > 22f)
			{
			   tracknum = Random.Range(2,6);
				if(tracknum == 5) {tracknum = 6;}
			}
			
			if(y < 15f)
			{
			   tracknum = Random.Range(0,3);
				if(tracknum == 2) {tracknum = 5;}
			}
			
			if(y > 15f && y < 22f)
			{
			   tracknum = Random.Range(0,7);
			}	
		}
		
		if(pos.x > 1600f && pos.x < 1700f)
		{
			if(y > 1f)
			{
			   tracknum = Random.Range(3,6);
				if(tracknum == 5) {tracknum = 6;}
			}
			
			if(y < -1f)
			{
			   tracknum = Random.Range(0,3);
				if(tracknum == 2) {tracknum = 5;}
			}
			
			if(y > -1f && y < 1f)
			{
			   tracknum = Random.Range(0,7);
			}	
		}
		
		if(pos.x > 1700f && pos.x < 1800f)
		{
			if(y > 27f)
			{
			   tracknum = Random.Range(2,6);
				if(tracknum == 5) {tracknum = 6;}
			}
			
			if(y < 20f)
			{
			   tracknum = Random.Range(0,3);
				if(tracknum == 2) {tracknum = 5;}
			}
			
			if(y > 20f && y < 27f)
			{
			   tracknum = Random.Range(0,7);
			}	
		}
		
		if(pos.x > 1800f && pos.x < 1900f)
		{
			if(y > 10f)
			{
			   tracknum = Random.Range(2,6);
				if(tracknum == 5) {tracknum = 6;}
			}
			
			if(y < -1f)
			{
			   tracknum = Random.Range(0,3);
				if(tracknum == 2) {tracknum = 5;}
			}
			
			if(y > -1f && y < 10f)
			{
			   tracknum = Random.Range(0,7);
			}	
		}
		
		if(pos.x > 1900)
		{
			if(y > 33f)
			{
			   tracknum = Random.Range(2,6);
				if(tracknum == 5) {tracknum = 6;}
			}
			
			if(y < 25f)
			{
			   tracknum = Random.Range(0,3);
				if(tracknum == 2) {tracknum = 5;}
			}
			
			if(y > 25f && y < 33f)
			{
			   tracknum = Random.Range(0,7);
			}	
		}
				
		// Recorded so that the next call adds this piece's height change to y.
		tracknumOld = tracknum;
		
		if(tracknum == 0) 
		{
		Instantiate (Track00Prefab, new Vector3(pos.x,0.24f+y,-1), Quaternion.identity);
		// pieceY is the placed piece's centre height, used below to put the time pickup above it.
		pieceY = 0.24f+y;
		}
		
		if(tracknum == 1) 
		{		
		Instantiate (Track01Prefab, new Vector3(pos.x,0.37f+y,-1), Quaternion.identity);
		pieceY = 0.37f+y;
		}
		
		if(tracknum == 2) 
		{		
		Instantiate (Track02Prefab, new Vector3(pos.x,0+y,-1), Quaternion.identity);
		pieceY = 0+y;
		}
		
		if(tracknum == 3) 
		{		
		Instantiate (Track03Prefab, new Vector3(pos.x,-0.545f+y,-1), Quaternion.identity);
		pieceY = -0.53f+y;
		}
		
		if(tracknum == 4) 
		{		
		Instantiate (Track04Prefab, new Vector3(pos.x,-0.24f+y,-1), Quaternion.identity);
		pieceY = -0.24f+y;
		}
		
		if(tracknum == 5) 
		{		
		Instantiate (Track05Prefab, new Vector3(pos.x,0.575f+y,-1), Quaternion.identity);
		pieceY = 0.53f+y;
		}
		
		if(tracknum == 6) 
		{		
		Instantiate (Track06Prefab, new Vector3(pos.x,-0.37f+y,-1), Quaternion.identity);
		pieceY = -0.37f+y;
		}
		
		
		// nextPickupX starts at 100 and steps by 100, so one time pickup appears every 100 units of
		// track.
		if(pos.x == nextPickupX)
		{
		// Type 2 has no case and keeps the 0 left by the reset below.
		if(tracknum == 0) {pickupOffsetY = 0.18f;}
		if(tracknum == 1) {pickupOffsetY = 0.32f;}
		if(tracknum == 3) {pickupOffsetY = -0.5f;}
		if(tracknum == 4) {pickupOffsetY = -0.18f;}
		if(tracknum == 5) {pickupOffsetY = 0.5f;}
		if(tracknum == 6) {pickupOffsetY = -0.32f;}
		
		// Example: a type 0 piece at y 2 has a pieceY of 2.24, so the pickup sits at 2.24 + 3.3 +
		// 0.18 = 5.72, 0.75 units past the piece's x.
		Instantiate (SandTimePrefab, new Vector3(pos.x+0.75f,pieceY+3.3f+pickupOffsetY,-1), Quaternion.identity);
		nextPickupX += 100f;
		pickupOffsetY = 0 ;	        
		}          
		
	}
	
	/// <summary>
	/// Called with pos.x 1996, where no piece is placed. The last piece is at 1994 and tracknum
	/// still holds its type, so pieceY becomes y plus that type's height change, and pos.x moves to
	/// 2003 for the finish.
	/// </summary>
	void Finish()
		{
			if(tracknum == 0) {pieceY = 0.48f+y;}
			if(tracknum == 1) {pieceY = 0.74f+y;}
			if(tracknum == 2) {pieceY = 0+y;}
			if(tracknum == 3) {pieceY = -1.11f+y;}
			if(tracknum == 4) {pieceY = -0.48f+y;}
			if(tracknum == 5) {pieceY = 1.11f+y;}
			if(tracknum == 6) {pieceY = -0.74f+y;}
		
		pos.x += 7;
			
		Instantiate (FinishPrefab, new Vector3(pos.x,pieceY,-1), Quaternion.identity);
		}
}
