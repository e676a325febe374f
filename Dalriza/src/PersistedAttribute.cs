/*
 * Marker attribute without data; only its presence on a member matters.
 */
using System;

public class PersistedAttribute: System.Attribute {}
