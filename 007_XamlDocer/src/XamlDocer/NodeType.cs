/*
 * Two enumerations: the kinds of tree node, and the member kinds that choose which DockerNode list
 * stores a member.
 */
using System;

namespace XamlDocer
{
    public enum DockerNodeType
    {
        Namespace,
        Type
    }

    public enum TypeMemberDockerNodeType
    {
        Field,
        Property,
        Method,
        Event
    }
}
