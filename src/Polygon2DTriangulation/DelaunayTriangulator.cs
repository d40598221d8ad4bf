/*
 * Declares the orientation, algorithm and mode choices used by triangulation code.
 */
using UnityEngine;

namespace  Polygon2DTriangulation
{
	
	
	public enum Orientation { CW, CCW, Collinear }
	
	public enum TriangulationAlgorithm { DTSweep }
	
	public enum TriangulationMode { Unconstrained, Constrained, Polygon }

}
