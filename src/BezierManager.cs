/*
 * Moves a transform along a Bezier curve by repeated linear interpolation of control points (de
 * Casteljau). Points sit in a triangular jagged array where row 0 holds the control points and row
 * i holds n-i points. Row i+1 is rebuilt each frame from neighbours in row i, and the single point
 * in the last row is the curve position. Duration is about 1/speed seconds, after which onComplete
 * runs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;
public class BezierManager : MonoSingleTon<BezierManager> {

    public void MoveObject(Transform target, Vector3[][] array_move, float speed, UnityAction onComplete)
    {
        StartCoroutine(BezierMove(target, array_move, speed, onComplete));
    }
    public void MoveObject(Transform target, Transform[] array_move, float speed, UnityAction onComplete)
    {
        StartCoroutine(BezierMove(target, array_move, speed, onComplete));
    }
    /// <summary>
    /// Expects the caller's triangular rows already sized; rows after row 0 are overwritten each
    /// frame, so the caller's array is changed.
    /// </summary>
    IEnumerator BezierMove(Transform target, Vector3[][] array_move, float speed, UnityAction onComplete)
    {
        target.localPosition = array_move[0][0];
        float time = 0.0f;

        while(time <= 1.0f)
        {
            // Yields before advancing, so the first curve step happens a frame after the start
            // position is set. The last pass may see time just above 1, and Lerp clamps it to the
            // final control point.
            yield return null;
            time += Time.deltaTime * speed;

            for (int i=0; i <array_move.Length-1;i++)
            {
                for (int j = 0; j < array_move[i].Length - 1; j++)
                {
                    array_move[i + 1][j] = Vector3.Lerp(array_move[i][j], array_move[i][j + 1], time);
                }
            }
            target.localPosition = array_move[array_move.Length - 1][0];
        }


        if (onComplete != null)
            onComplete();
    }
    /// <summary>
    /// Builds the triangle from the transforms' world positions, e.g. 3 transforms give rows of 3,
    /// 2 and 1, and moves target in world space, unlike the local-space overload.
    /// </summary>
    IEnumerator BezierMove(Transform target, Transform[] array_trans, float speed, UnityAction onComplete)
    {
        Vector3[][] array_move = new Vector3[array_trans.Length][];

        for(int i=0,j= array_trans.Length; i < j; i++ )
        {
            array_move[i] = new Vector3[j-i];
        }

        for (int i = 0, j = array_move[0].Length; i < j; i++)
        {
            array_move[0][i] = array_trans[i].position;
        }

        target.position = array_move[0][0];

        float time = 0.0f;

        while (time <= 1.0f)
        {
            yield return null;
            time += Time.deltaTime * speed;

            for (int i = 0; i < array_move.Length - 1; i++)
            {
                for (int j = 0; j < array_move[i].Length - 1; j++)
                {
                    array_move[i + 1][j] = Vector3.Lerp(array_move[i][j], array_move[i][j + 1], time);
                }
            }
            target.position = array_move[array_move.Length - 1][0];
        }


        if (onComplete != null)
            onComplete();
    }
}
