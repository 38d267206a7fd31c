/*
 * Wraps reads of System.Type properties in static methods, and converts a one-character string
 * into a char.
 */
using UnityEngine;
using System;

public static class WP8Extensions {
	public static Type BaseType(this Type type) {
		return type.BaseType;
	}

	public static bool IsAbstract(Type type) {
		return type.IsAbstract;
	}

	public static bool IsClass(Type type) {
		return type.IsClass;
	}

	public static bool IsEnum(Type type) {
		return type.IsEnum;
	}

	public static bool IsInterface(Type type) {
		return type.IsInterface;
	}

	public static bool IsValueType(Type type) {
		return type.IsValueType;
	}

	public static char Parse(this string str) {
		char finalChar;
		// Char.TryParse succeeds only for a string of exactly one character; for any other string,
		// finalChar ends as the null character '\0'.
		if ( !Char.TryParse(str, out finalChar )) { Char.TryParse(string.Empty, out finalChar); }
		return finalChar;
	}
}
