// Stand-in for NaughtyAttributes, not the package itself: the editor's scene picker has no effect here.
using System;

namespace NaughtyAttributes
{
    public class SceneAttribute : Attribute
    {
    }
}
