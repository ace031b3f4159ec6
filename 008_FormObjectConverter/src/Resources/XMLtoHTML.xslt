<?xml version="1.0" encoding="utf-8"?>
<!-- Text-block preview: any XML document -> an HTML page. Each element becomes a block named by its
     class, text is kept, an element with a src or href attribute becomes an image or a link.
     Parameters: readonly ("y" shows the page read-only, anything else lets the text be edited) and
     resources (the resources folder as a url, the base of relative links). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8"/>
  <xsl:param name="readonly" select="'y'"/>
  <xsl:param name="resources" select="''"/>

  <xsl:template match="/">
    <html>
      <head>
        <base href="{$resources}"/>
        <title><xsl:value-of select="*/@name"/></title>
      </head>
      <body>
        <xsl:if test="$readonly != 'y'"><xsl:attribute name="contenteditable">true</xsl:attribute></xsl:if>
        <xsl:apply-templates/>
      </body>
    </html>
  </xsl:template>

  <xsl:template match="*">
    <div class="{local-name()}"><xsl:apply-templates/></div>
  </xsl:template>

  <xsl:template match="*[@src]">
    <img src="{@src}" alt="{normalize-space(.)}"/>
  </xsl:template>

  <xsl:template match="*[@href]">
    <a href="{@href}"><xsl:apply-templates/></a>
  </xsl:template>
</xsl:stylesheet>
