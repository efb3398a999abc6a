using System.Collections;
using UnityEngine;

public partial class NumberBox
{
    private const float moveTime = 0.2f;

    // Slides the tile from where it stands to cell (i, j), one step a frame, ending exactly there.
    private IEnumerator Animation(int i, int j)
    {
        Vector3 start = transform.localPosition;
        Vector3 end = new Vector3(i, j, 0);
        for (float elapsed = 0; elapsed < moveTime; elapsed += Time.deltaTime)
        {
            transform.localPosition = Vector3.Lerp(start, end, elapsed / moveTime);
            yield return null;
        }
        transform.localPosition = end;
    }
}
