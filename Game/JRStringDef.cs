/*
 * Integer language ids and two test string constants, with no behaviour.
 */
using UnityEngine;

public class JRStringDef {
	public const int LANGUAGE_CHN = 0;
	public const int LANGUAGE_ENG = 1;
	
	public const string	test1 = "0";
	public const string	test2 = "1";
}
