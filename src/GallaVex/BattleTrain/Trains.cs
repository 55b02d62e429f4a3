using System;
using UnityEngine;

namespace GallaVex.BattleTrain {
	[Serializable]
	public class Trains : IComparable<Trains> {
		
		[SerializeField]
		public Transform Wagon;	// Individual Wagon to the train

		// We need to have the distances between every point, so we can access the exact parts of this geometry
		[HideInInspector]
		public Transform sizeRef;


		// Will be the order of the trains in the array.
		[HideInInspector] 
		public BezierSpline railSpline;
		
		[HideInInspector] 
		public int  indexWithinTrain;
		
		[HideInInspector] 
		public float offsetPosition;

		[HideInInspector] 
		public float wagonLenght;

		[HideInInspector] 
		public int wagonIndex;                // Will keep a list of the spline pos i the array with the same ID
		
		// We need to select the exact length of the object
		[HideInInspector] 
		public float fixedSpace=0.95f;				// This value avoids clipping between wagoons.
	
		// Constructor of the trains...
		
		public Trains(Transform w, int order, float lenght, float offset, int prefabIndex )
		{
			Wagon=w;
			indexWithinTrain=order;
			wagonLenght=lenght;
			wagonIndex=prefabIndex;
			offsetPosition=offset;
			sizeRef=w.Find("wagon_base");

		

			
		}
		
		// The sorting could be eliminated but we want to sort the wagons in way that when they are rotating they will stop where they are initialized
		public int CompareTo(Trains oneT)
		{
			if(oneT == null)
			{
				return 1;
			}
			
			return this.indexWithinTrain-oneT.indexWithinTrain;
		}
	}
}
