/*
 * Graph result adding the response as a list and as a texture.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public interface IGraphResult : IResult
    {

        IList<object> ResultList { get; }

        Texture2D Texture { get; }
    }
}
