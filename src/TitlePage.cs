/*
 * Inherits all of its behavior from Page and adds no members.
 */
using UnityEngine;

public class TitlePage : Page {
}
