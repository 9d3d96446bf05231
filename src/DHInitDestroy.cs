/*
 * Pair of lifecycle hooks, OnInit and OnDestroy, taking no arguments.
 */
using UnityEngine;

	public interface DHInitDestroy
	{
		void OnInit();
		
		void OnDestroy();
	}
