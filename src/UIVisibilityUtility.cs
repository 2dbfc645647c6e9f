using UnityEngine;

public static class UIVisibilityUtility
{
    /*
    This method is used to detect if a UI element is on the viewing frustum
    */
    public static bool IsVisibleToCamera(RectTransform rect, Camera cam)
    {
        // Returns true as soon as any single corner is inside the viewport. A rect covering the
        // whole view with every corner outside returns false.
        Vector3[] corners = new Vector3[4];
        rect.GetWorldCorners(corners);

        for (int i = 0; i < 4; i++)
        {
            Vector3 viewportPoint = cam.WorldToViewportPoint(corners[i]);

            // Check if any corner is within the camera's view frustum
            if (viewportPoint.z >= 0 &&
                viewportPoint.x >= 0 && viewportPoint.x <= 1 &&
                viewportPoint.y >= 0 && viewportPoint.y <= 1)
            {
                return true;
            }
        }
        return false;
    }
}
