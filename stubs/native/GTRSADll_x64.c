/* Stand-in for the vendor's Windows DLL GTRSADll_x64.dll, used so the program
 * can run on Linux.  GTRSADecode_NoPadding takes a PEM public key and a hex
 * signature s and computes m = s^e mod n (raw RSA, no padding) with libcrypto,
 * returning m's big-endian bytes (leading zeros dropped) as a C string. */
#include <stdlib.h>
#include <string.h>
#include <ctype.h>
#include <openssl/bio.h>
#include <openssl/bn.h>
#include <openssl/evp.h>
#include <openssl/pem.h>
#include <openssl/core_names.h>

/* 0 ok; 1 bad arguments; 2 bad PEM key; 3 bad hex; 4 s >= n; 5 result has NUL
 * or does not fit into out; 6 internal error. */
int GTRSADecode_NoPadding(const char *key, int keyLen, const char *hexData, int hexLen,
                          char *out, int outSize)
{
    BIO *bio = NULL;
    EVP_PKEY *pk = NULL;
    BIGNUM *n = NULL, *e = NULL, *s = NULL, *m = NULL;
    BN_CTX *ctx = NULL;
    unsigned char *bytes = NULL;
    char *hex = NULL;
    int rc = 6, len, i;

    if (!key || !hexData || !out || outSize <= 0)
        return 1;
    out[0] = 0;
    if (keyLen <= 0 || (size_t)keyLen > strlen(key))
        keyLen = (int)strlen(key);
    if (hexLen < 0 || (size_t)hexLen > strlen(hexData))
        hexLen = (int)strlen(hexData);
    while (hexLen > 0 && isspace((unsigned char)hexData[hexLen - 1]))
        hexLen--;

    bio = BIO_new_mem_buf(key, keyLen);
    pk = bio ? PEM_read_bio_PUBKEY(bio, NULL, NULL, NULL) : NULL;
    if (!pk || !EVP_PKEY_get_bn_param(pk, OSSL_PKEY_PARAM_RSA_N, &n) ||
        !EVP_PKEY_get_bn_param(pk, OSSL_PKEY_PARAM_RSA_E, &e)) {
        rc = 2;
        goto done;
    }
    rc = 3;
    if (hexLen == 0 || !(hex = malloc(hexLen + 1)))
        goto done;
    for (i = 0; i < hexLen; i++)
        if (!isxdigit((unsigned char)hexData[i]))
            goto done;
    memcpy(hex, hexData, hexLen);
    hex[hexLen] = 0;
    if (BN_hex2bn(&s, hex) != hexLen)
        goto done;
    rc = 4;
    if (BN_cmp(s, n) >= 0)
        goto done;
    rc = 6;
    if (!(ctx = BN_CTX_new()) || !(m = BN_new()) || !BN_mod_exp(m, s, e, n, ctx))
        goto done;
    len = BN_num_bytes(m);
    if (!(bytes = malloc(len + 1)))
        goto done;
    BN_bn2bin(m, bytes);                    /* minimal big-endian: no leading zeros */
    rc = 5;
    if (len > outSize - 1 || memchr(bytes, 0, len))
        goto done;
    memcpy(out, bytes, len);
    out[len] = 0;
    rc = 0;
done:
    free(bytes);
    free(hex);
    BN_free(n);
    BN_free(e);
    BN_free(s);
    BN_free(m);
    BN_CTX_free(ctx);
    EVP_PKEY_free(pk);
    BIO_free(bio);
    return rc;
}
