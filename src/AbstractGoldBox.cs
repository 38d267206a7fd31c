/*
 * Empty abstract layer between Box and the concrete gold box, adding no members.
 */
using TalroDor.Extensions;
using UnityEngine;

public abstract class AbstractGoldBox : Box
{
}
