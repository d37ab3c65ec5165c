/*
 * Delegate type for parameterless factories that return a LitJson IJsonWrapper.
 */
using LitJson;

public delegate IJsonWrapper WrapperFactory();
