/*
 * CLIP.eForm.Duktape: the script engine bridge that ZalraRia.eForm.Base's PluginService calls
 * through P/Invoke, on Debian's duktape.
 *
 * PluginService.CheangeOriginalScriptToResultScript has already turned the user's script into
 * "function runDocument(){...}runDocument();", with %eForm.X(...)% and %Control/Page/
 * CustomDialog.id.Property% rewritten into calls of the global object "package". Each run gets
 * its own heap (a callback may start another script while one runs), evaluates the text and
 * hands back the completion value as text: String(value) when the script ran (so "undefined"
 * when it returned nothing), the error text ("SyntaxError: ...") when it did not. The result is
 * a malloc'ed UTF-16 string that the caller reads with Marshal.PtrToStringUni and frees with
 * deleteScriptMemory.
 *
 * Strings cross as UTF-16 (CharSet.Unicode / LPWStr), two bytes a unit whatever wchar_t is,
 * both ways: the text a getter callback returns too, in memory the runtime allocated with
 * malloc (CoTaskMemAlloc) and this library frees.
 *
 * SetDocumentFunctionEnable names the DocumentFunction flags a script may use now ("A;B;").
 * A package function whose flag is off still calls its callback, with the marker
 * "eFormUnableCallBackFunctionError" as its last argument: PluginService then reports the
 * function as unusable here. The getters and GetGpsCoordinates have no flag.
 */
#include <stdint.h>
#include <stdlib.h>
#include <duktape.h>

typedef uint16_t utf16;

typedef utf16 *(*GetPropertyCallBack)(const utf16 *id, const utf16 *property);
typedef utf16 *(*GetGpsCoordinatesCallBack)(void);
typedef void (*SetPropertyCallback)(const utf16 *id, const utf16 *property, const utf16 *value);
typedef void (*MessageCallBack)(const utf16 *message);
typedef int32_t (*ContainsPageTemplateCallBack)(const utf16 *pageid); /* bool as a 4-byte BOOL */
typedef int32_t (*ContainsPageTemplateCountCallBack)(const utf16 *pageid);

enum kind { GET, GPS, SET, MESSAGE, CONTAINS, COUNT };

static const int kind_args[] = { 2, 0, 3, 1, 1, 1 };

/* The package functions; flag is the DocumentFunction value that enables it, 0 for always. */
static const struct { const char *name; enum kind kind; unsigned flag; } functions[] = {
	{ "SetPageProperty", SET, 1 },
	{ "SetControlProperty", SET, 2 },
	{ "SetCustomDialogProperty", SET, 4 },
	{ "ContainsPageTemplate", CONTAINS, 8 },
	{ "ContainsPageTemplateCount", COUNT, 16 },
	{ "ShowInstantMessage", MESSAGE, 32 },
	{ "ShowDialogMessage", MESSAGE, 64 },
	{ "ContainsPageTemplateAfterLoadingDocument", CONTAINS, 128 },
	{ "ContainsPageTemplateCountAfterLoadingDocument", COUNT, 256 },
	{ "GetControlProperty", GET, 0 },
	{ "GetPageProperty", GET, 0 },
	{ "GetCustomDialogProperty", GET, 0 },
	{ "GetGpsCoordinates", GPS, 0 }
};

#define FUNCTION_COUNT (sizeof(functions) / sizeof(functions[0]))

static void *callbacks[FUNCTION_COUNT];

static unsigned enabled_functions = 0;

static const char UNABLE_CALLBACK_FUNCTION[] = "eFormUnableCallBackFunctionError";

/* Pushes UTF-16 text as a string: each unit becomes one to three bytes, which is how duktape
 * itself keeps strings (surrogates stay separate units). */
static void push_utf16(duk_context *ctx, const utf16 *text)
{
	size_t count = 0, i;
	unsigned char *start, *out;

	while (text != NULL && text[count] != 0) {
		count++;
	}
	start = out = (unsigned char *) duk_push_dynamic_buffer(ctx, count * 3);
	for (i = 0; i < count; i++) {
		unsigned unit = text[i];
		if (unit < 0x80) {
			*out++ = (unsigned char) unit;
		} else if (unit < 0x800) {
			*out++ = (unsigned char) (0xC0 | (unit >> 6));
			*out++ = (unsigned char) (0x80 | (unit & 0x3F));
		} else {
			*out++ = (unsigned char) (0xE0 | (unit >> 12));
			*out++ = (unsigned char) (0x80 | ((unit >> 6) & 0x3F));
			*out++ = (unsigned char) (0x80 | (unit & 0x3F));
		}
	}
	duk_resize_buffer(ctx, -1, (duk_size_t) (out - start));
	duk_buffer_to_string(ctx, -1);
}

/* Decodes duktape's (or plain UTF-8) text into UTF-16 at out, which holds length + 1 units;
 * a four-byte sequence becomes a surrogate pair. */
static void decode_to_utf16(const unsigned char *text, size_t length, utf16 *out)
{
	const unsigned char *end = text + length;

	while (text < end) {
		unsigned code = *text++, more = 0;
		if (code >= 0xF0) {
			code &= 0x07; more = 3;
		} else if (code >= 0xE0) {
			code &= 0x0F; more = 2;
		} else if (code >= 0xC0) {
			code &= 0x1F; more = 1;
		}
		for (; more > 0 && text < end; more--) {
			code = (code << 6) | (*text++ & 0x3F);
		}
		if (code >= 0x10000) {
			code -= 0x10000;
			*out++ = (utf16) (0xD800 | (code >> 10));
			*out++ = (utf16) (0xDC00 | (code & 0x3FF));
		} else {
			*out++ = (utf16) code;
		}
	}
	*out = 0;
}

/* The value at idx as UTF-16 text in a buffer left on the value stack, so the garbage
 * collector frees it even when a callback never returns. */
static const utf16 *to_utf16(duk_context *ctx, duk_idx_t idx)
{
	duk_size_t length;
	const char *text = duk_to_lstring(ctx, idx, &length);
	utf16 *out = (utf16 *) duk_push_fixed_buffer(ctx, (length + 1) * sizeof(utf16));

	decode_to_utf16((const unsigned char *) text, length, out);
	return out;
}

/* Pushes the text a getter callback returned and frees it. */
static void push_returned_text(duk_context *ctx, utf16 *text)
{
	push_utf16(ctx, text);
	free(text);
}

/* package.X(...): the magic is X's index in functions. */
static duk_ret_t call_package_function(duk_context *ctx)
{
	int index = duk_get_current_magic(ctx);
	void *callback = callbacks[index];
	int nargs = kind_args[functions[index].kind], i;
	const utf16 *args[3] = { NULL, NULL, NULL };

	if (callback == NULL) {
		return duk_error(ctx, DUK_ERR_ERROR, "package.%s has no callback", functions[index].name);
	}
	duk_set_top(ctx, nargs);
	for (i = 0; i < nargs; i++) {
		args[i] = to_utf16(ctx, i);
	}
	if (functions[index].flag != 0 && (enabled_functions & functions[index].flag) == 0) {
		duk_push_string(ctx, UNABLE_CALLBACK_FUNCTION);
		args[nargs - 1] = to_utf16(ctx, -1);
	}

	switch (functions[index].kind) {
	case GET:
		push_returned_text(ctx, ((GetPropertyCallBack) callback)(args[0], args[1]));
		return 1;
	case GPS:
		push_returned_text(ctx, ((GetGpsCoordinatesCallBack) callback)());
		return 1;
	case SET:
		((SetPropertyCallback) callback)(args[0], args[1], args[2]);
		return 0;
	case MESSAGE:
		((MessageCallBack) callback)(args[0]);
		return 0;
	case CONTAINS:
		duk_push_boolean(ctx, ((ContainsPageTemplateCallBack) callback)(args[0]) != 0);
		return 1;
	default:
		duk_push_int(ctx, ((ContainsPageTemplateCountCallBack) callback)(args[0]));
		return 1;
	}
}

/* The heaps of this thread's runs that have not returned, newest first. An exception thrown by
 * a callback unwinds through this library without returning (Mono does, as .NET on Windows), so
 * such a run's heap stays here; the next run made from the same or a shallower stack position
 * destroys it, because every frame below that position has ended. */
static _Thread_local struct run {
	duk_context *ctx;
	uintptr_t stack;
	struct run *next;
} *runs = NULL;

/* Destroys the heaps of the runs made at or below a stack position: their frames have ended. */
static void end_runs(uintptr_t stack)
{
	struct run **link = &runs, *run;

	while ((run = *link) != NULL) {
		if (run->stack <= stack) {
			*link = run->next;
			duk_destroy_heap(run->ctx);
			free(run);
		} else {
			link = &run->next;
		}
	}
}

/* Runs a prepared script and returns its result as malloc'ed UTF-16 text. */
static utf16 *run_script(const utf16 *script)
{
	struct run *run;
	uintptr_t stack = (uintptr_t) &run;
	duk_context *ctx;
	duk_size_t length;
	const char *text;
	utf16 *result;
	size_t i;

	end_runs(stack);
	run = (struct run *) malloc(sizeof(struct run));
	ctx = duk_create_heap_default();
	if (run == NULL || ctx == NULL) {
		free(run);
		if (ctx != NULL) {
			duk_destroy_heap(ctx);
		}
		return NULL;
	}
	run->ctx = ctx;
	run->stack = stack;
	run->next = runs;
	runs = run;

	duk_push_object(ctx);
	for (i = 0; i < FUNCTION_COUNT; i++) {
		duk_push_c_function(ctx, call_package_function, kind_args[functions[i].kind]);
		duk_set_magic(ctx, -1, (duk_int_t) i);
		duk_put_prop_string(ctx, -2, functions[i].name);
	}
	duk_put_global_string(ctx, "package");

	push_utf16(ctx, script);
	duk_peval(ctx);
	text = duk_safe_to_lstring(ctx, -1, &length);
	result = (utf16 *) malloc((length + 1) * sizeof(utf16));
	if (result != NULL) {
		decode_to_utf16((const unsigned char *) text, length, result);
	}
	end_runs(stack);
	return result;
}

utf16 *RunningScriptField(const utf16 *script)
{
	return run_script(script);
}

utf16 *RunningDynamicPropertyScript(const utf16 *script)
{
	return run_script(script);
}

utf16 *RunningSaveConditionDynamicScript(const utf16 *script)
{
	return run_script(script);
}

void deleteScriptMemory(utf16 *value)
{
	free(value);
}

/* functionstring lists DocumentFunction names, each followed by ';'. */
void SetDocumentFunctionEnable(const utf16 *functionstring)
{
	size_t i, start = 0, end;

	enabled_functions = 0;
	while (functionstring != NULL && functionstring[start] != 0) {
		for (end = start; functionstring[end] != 0 && functionstring[end] != ';'; end++) {
		}
		for (i = 0; i < FUNCTION_COUNT; i++) {
			const char *name = functions[i].name;
			size_t k = 0;
			while (start + k < end && name[k] != 0 && functionstring[start + k] == (utf16) name[k]) {
				k++;
			}
			if (start + k == end && name[k] == 0) {
				enabled_functions |= functions[i].flag;
			}
		}
		start = functionstring[end] == ';' ? end + 1 : end;
	}
}

#define CALLBACK_SETTER(name, index) void name(void *callback) { callbacks[index] = callback; }

CALLBACK_SETTER(SetPagePropertyCallback, 0)
CALLBACK_SETTER(SetControlPropertyCallback, 1)
CALLBACK_SETTER(SetCustomDialogPropertyCallback, 2)
CALLBACK_SETTER(SetContainsPageTemplateCallback, 3)
CALLBACK_SETTER(SetContainsPageTemplateCountCallback, 4)
CALLBACK_SETTER(SetShowInstantMessageCallBack, 5)
CALLBACK_SETTER(SetShowDialogMessageCallback, 6)
CALLBACK_SETTER(SetContainsPageTemplateAfterLoadingDocumentCallback, 7)
CALLBACK_SETTER(SetContainsPageTemplateCountAfterLoadingDocumentCallback, 8)
CALLBACK_SETTER(SetGetControlPropertyCallBack, 9)
CALLBACK_SETTER(SetGetPagePropertyCallBack, 10)
CALLBACK_SETTER(SetGetCustomDialogPropertyCallBack, 11)
CALLBACK_SETTER(SetGetGpsCoordinatesCallBack, 12)
