/*
 * Tests a renderer's bounds against the camera frustum, and returns false whenever
 * gameManager.puzzle_iniciado is set.
 */
using UnityEngine;

public static class RendererExtensions {
	
public static bool IsVisibleFrom(this Renderer renderer, Camera camera)
{
			if(!gameManager.puzzle_iniciado){
    		Plane[] planes = GeometryUtility.CalculateFrustumPlanes(camera);
    		return GeometryUtility.TestPlanesAABB(planes, renderer.bounds);
			} else {
			return false;
			}
}
}
