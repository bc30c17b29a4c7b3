/// <summary>
/// 语言类型。The lower-case name is part of the language table's name: ENG loads "language_eng".
/// </summary>
public enum LanguageType
{
	CHS,	//简体中文
	CHT,	//繁体中文
	ENG,	//英文
	JAP,	//日文
}
