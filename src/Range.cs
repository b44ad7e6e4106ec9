/*
 * Holds two pools of integer indexes, primary and secondary, and draws random values from them,
 * taking the primary pool with probability ratio. Pools are filled either from explicit values or
 * from inclusive start-end pairs. Additions always append and never clear. HasValue checks
 * membership in either pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class Range {
	private List<int> primaryIndexes = new List<int>();
	private List<int> secondaryIndexes = new List<int>();
	/// <summary>
	/// Only the parameterless constructor keeps 0.5; the primary-only constructors pass 1.
	/// </summary>
	private float ratio = 0.5f;
	
	public Range(){
	}
	
	public Range(int[] primary){
		SetRange(primary, true, new int[0], false, 1f);
	}
	
	public Range(int[] primary, bool primaryIsRange){
		SetRange(primary, primaryIsRange, new int[0], false, 1f);
	}
	
	public Range(int[] primary, bool primaryIsRange, int[] secondary, bool secondaryIsRange, float ratio){
		SetRange(primary, primaryIsRange, secondary, secondaryIsRange, ratio);
	}
	
	public void SetRange(int[] primary, bool primaryIsRange, int[] secondary, bool secondaryIsRange, float ratio){
		// Empty arrays add nothing, but ratio is still assigned.
		if(primary.Length > 0){
			if(primaryIsRange){
				AddPrimaryRange(primary);
			}else{
				AddPrimaryValues(primary);
			}
		}
		
		if(secondary.Length > 0){
			if(secondaryIsRange){
				AddSecondaryRange(secondary);
			}else{
				AddSecondaryValues(secondary);
			}
		}
		
		Ratio = ratio;
	}
	
	/// <summary>
	/// Duplicates are kept, so a repeated value is drawn more often.
	/// </summary>
	public void AddPrimaryValues(int[] values){
		foreach(int value in values){
			primaryIndexes.Add(value);
		}
	}
	
	public void AddSecondaryValues(int[] values){
		foreach(int value in values){
			secondaryIndexes.Add(value);
		}
	}
	
	/// <summary>
	/// Reads pairs of inclusive bounds: [3, 5, 8, 9] adds 3, 4, 5, 8 and 9. An odd trailing value
	/// is logged, and the loop condition skips it.
	/// </summary>
	public void AddPrimaryRange(int[] range){
		if(range.Length % 2 != 0){
			Debug.Log("Please, use an even number of values when adding a range");
		}
		
		for(int i = 0; i + 1 < range.Length; i += 2){
			// A descending pair stops the whole call, but values added by earlier pairs stay in
			// the pool.
			if(range[i + 1] < range[i]){
				Debug.Log("Range problem!");
				return;
			}
			
			for(int index = range[i]; index <= range[i + 1]; index++){
				primaryIndexes.Add(index);
			}
		}
	}
	
	/// <summary>
	/// Uses the same pair handling as AddPrimaryRange, filling the secondary pool instead.
	/// </summary>
	public void AddSecondaryRange(int[] range){
		if(range.Length % 2 != 0){
			Debug.Log("Please, use an even number of values when adding a range");
		}
		
		for(int i = 0; i + 1 < range.Length; i += 2){
			if(range[i + 1] < range[i]){
				Debug.Log("Range problem!");
				return;
			}
			
			for(int index = range[i]; index <= range[i + 1]; index++){
				secondaryIndexes.Add(index);
			}
		}
	}
	
	public float Ratio{
		get{
			return ratio;
		}
		set{
			ratio = value;
		}
	}
	
	public int RandomValue{
		get{
			// With no primary values, it logs, pauses the editor through Debug.Break and returns
			// -1.
			if(primaryIndexes.Count <= 0){
				Debug.Log("Empty range!");
				Debug.Break();
				return -1;
			}
			
			// Random.value lies in 0 to 1 inclusive, so a ratio of 1 always picks primary, and an
			// empty secondary pool also falls back to primary. With a ratio of 0.7, about 70% of
			// draws come from primary.
			if(Random.value <= ratio || secondaryIndexes.Count == 0){
				return primaryIndexes[Random.Range(0, primaryIndexes.Count)];
			}
			
			return secondaryIndexes[Random.Range(0, secondaryIndexes.Count)];
		}
	}
	
	public bool HasValue(int index){
		if(primaryIndexes.Contains(index)){
			return true;
		}
		
		if(secondaryIndexes.Contains(index)){
			return true;
		}
		
		return false;
	}
}
